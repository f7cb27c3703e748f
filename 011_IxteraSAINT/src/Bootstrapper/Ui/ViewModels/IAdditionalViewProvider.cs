using System.ComponentModel;

namespace Ixtera.SAINT.Bootstrapper.Ui.ViewModels
{
    /// <summary>
    /// Link to view model in different section so we can have common code between two view models
    /// </summary>
    interface IAdditionalViewProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// View model of the additional view
        /// </summary>
        object ViewModel { get; }
    }

    /// <summary>
    /// Logo variants that can be shown
    /// </summary>
    public enum LogoType
    {
        Ixtera,
        IxteraObnoren
    }
}

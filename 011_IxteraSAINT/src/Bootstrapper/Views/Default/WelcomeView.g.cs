using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// WelcomeView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(WelcomeView), ViewModelType = typeof(WelcomeViewModel))]
    public partial class WelcomeView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of WelcomeView.
        /// </summary>
        public WelcomeView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

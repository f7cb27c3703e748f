using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// FailedView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(FailedView), ViewModelType = typeof(FailedViewModel))]
    public partial class FailedView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of FailedView.
        /// </summary>
        public FailedView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

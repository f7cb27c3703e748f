using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// UninstallView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(UninstallView), ViewModelType = typeof(UninstallViewModel))]
    public partial class UninstallView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of UninstallView.
        /// </summary>
        public UninstallView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

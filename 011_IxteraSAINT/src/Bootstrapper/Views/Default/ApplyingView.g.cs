using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// ApplyingView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(ApplyingView), ViewModelType = typeof(ApplyingViewModel))]
    public partial class ApplyingView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of ApplyingView.
        /// </summary>
        public ApplyingView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

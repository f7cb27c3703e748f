using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// AppliedView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(AppliedView), ViewModelType = typeof(AppliedViewModel))]
    public partial class AppliedView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of AppliedView.
        /// </summary>
        public AppliedView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

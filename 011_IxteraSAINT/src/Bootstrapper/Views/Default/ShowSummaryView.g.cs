using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// ShowSummaryView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(ShowSummaryView), ViewModelType = typeof(ShowSummaryViewModel))]
    public partial class ShowSummaryView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of ShowSummaryView.
        /// </summary>
        public ShowSummaryView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

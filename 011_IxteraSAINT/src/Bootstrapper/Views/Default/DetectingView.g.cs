using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// DetectingView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(DetectingView), ViewModelType = typeof(DetectingViewModel))]
    public partial class DetectingView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of DetectingView.
        /// </summary>
        public DetectingView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// DetectedNewerView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(DetectedNewerView), ViewModelType = typeof(DetectedNewerViewModel))]
    public partial class DetectedNewerView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of DetectedNewerView.
        /// </summary>
        public DetectedNewerView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

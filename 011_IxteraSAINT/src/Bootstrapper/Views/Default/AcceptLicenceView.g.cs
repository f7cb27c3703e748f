using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// AcceptLicenceView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(AcceptLicenceView), ViewModelType = typeof(AcceptLicenceViewModel))]
    public partial class AcceptLicenceView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of AcceptLicenceView.
        /// </summary>
        public AcceptLicenceView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

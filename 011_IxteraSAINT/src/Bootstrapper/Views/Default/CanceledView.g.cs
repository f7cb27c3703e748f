using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    /// <summary>
    /// CanceledView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(CanceledView), ViewModelType = typeof(CanceledViewModel))]
    public partial class CanceledView : UserControl
    {

        #region Constructors

        /// <summary>
        /// Create a new instance of CanceledView.
        /// </summary>
        public CanceledView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

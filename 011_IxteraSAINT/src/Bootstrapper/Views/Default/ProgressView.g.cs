using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Bootstrapper.Views.Default {
    /// <summary>
    /// SetVariableView
    /// </summary>
    [DialogMaskViewExport(ViewType = typeof(SetVariableView), ViewModelType = typeof(SetVariableViewModel))]
    public partial class SetVariableView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// Create a new instance of SetVariableView.
        /// </summary>
        public SetVariableView() {
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for a view that the export attribute pairs with ProbeRunningProcessesViewModel; the
 * constructor only loads the XAML markup through InitializeComponent.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType=typeof(ProbeRunningProcessesView), ViewModelType=typeof(ProbeRunningProcessesViewModel))]
    public partial class ProbeRunningProcessesView : UserControl
    {
        public ProbeRunningProcessesView()
        {
            this.InitializeComponent();
        }
    }
}

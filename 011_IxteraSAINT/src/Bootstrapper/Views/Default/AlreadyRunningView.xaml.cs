/*
 * Code-behind for a view that the export attribute pairs with AlreadyRunningViewModel; the
 * constructor only loads the XAML markup through InitializeComponent.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType=typeof(AlreadyRunningView), ViewModelType=typeof(AlreadyRunningViewModel))]
    public partial class AlreadyRunningView : UserControl
    {
        public AlreadyRunningView()
        {
            this.InitializeComponent();
        }
    }
}

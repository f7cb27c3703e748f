/*
 * Code-behind for a view that the export attribute pairs with UpgradeViewModel; the constructor
 * only loads the XAML markup through InitializeComponent.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType=typeof(UpgradeView), ViewModelType=typeof(UpgradeViewModel))]
    public partial class UpgradeView : UserControl
    {
        public UpgradeView()
        {
            this.InitializeComponent();
        }
    }
}

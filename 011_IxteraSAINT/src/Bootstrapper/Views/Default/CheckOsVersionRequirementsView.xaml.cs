/*
 * Code-behind for a view that the export attribute pairs with CheckOsVersionRequirementsViewModel;
 * the constructor only loads the XAML markup through InitializeComponent.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType=typeof(CheckOsVersionRequirementsView), ViewModelType=typeof(CheckOsVersionRequirementsViewModel))]
    public partial class CheckOsVersionRequirementsView : UserControl
    {
        public CheckOsVersionRequirementsView()
        {
            this.InitializeComponent();
        }
    }
}

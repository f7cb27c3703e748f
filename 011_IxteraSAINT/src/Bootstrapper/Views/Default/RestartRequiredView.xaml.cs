/*
 * Code-behind for a view that the export attribute pairs with RestartRequiredViewModel; the
 * constructor only loads the XAML markup through InitializeComponent.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType=typeof(RestartRequiredView), ViewModelType=typeof(RestartRequiredViewModel))]
    public partial class RestartRequiredView : UserControl
    {
        public RestartRequiredView()
        {
            this.InitializeComponent();
        }
    }
}

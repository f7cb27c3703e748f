/*
 * Code-behind for the package selection user control, exported through DialogMaskViewExport to
 * pair with PackageSelectionViewModel. Its constructor only loads the markup through
 * InitializeComponent.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType = typeof (PackageSelectionView),
                          ViewModelType = typeof (PackageSelectionViewModel))]
    public partial class PackageSelectionView : UserControl
    {
        public PackageSelectionView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the leftover files user control, exported through DialogMaskViewExport to pair
 * with DetectRemainingFilesViewModel. Its constructor only loads the XAML markup.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType = typeof(DetectRemainingFilesView),
                          ViewModelType = typeof(DetectRemainingFilesViewModel))]
    public partial class DetectRemainingFilesView : UserControl
    {
        public DetectRemainingFilesView()
        {
            InitializeComponent();
        }
    }
}

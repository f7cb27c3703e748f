/*
 * Code-behind for the virtual environment user control, exported through DialogMaskViewExport to
 * pair with DisallowVirtualEnvironmentViewModel. Its constructor only loads the XAML markup.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType = typeof (DisallowVirtualEnvironmentView),
        ViewModelType = typeof (DisallowVirtualEnvironmentViewModel))]
    public partial class DisallowVirtualEnvironmentView : UserControl
    {
        public DisallowVirtualEnvironmentView()
        {
            InitializeComponent();
        }
    }
}

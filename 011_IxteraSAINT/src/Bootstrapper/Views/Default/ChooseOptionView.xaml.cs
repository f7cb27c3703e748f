/*
 * Code-behind for the options user control, exported through DialogMaskViewExport to pair with
 * ChooseOptionViewModel. Its constructor only loads the XAML.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType = typeof (ChooseOptionView),
                          ViewModelType = typeof (ChooseOptionViewModel))]
    public partial class ChooseOptionView : UserControl
    {
        public ChooseOptionView()
        {
            InitializeComponent();
        }
    }
}

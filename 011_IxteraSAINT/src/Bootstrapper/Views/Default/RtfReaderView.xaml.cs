/*
 * Code-behind for the user control paired with RtfReaderViewModel through DialogMaskViewExport.
 * Its constructor only loads the XAML markup.
 */
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Extensibility;
using Ixtera.SAINT.Bootstrapper.ViewModels.Default;

namespace Ixtera.SAINT.Bootstrapper.Views.Default
{
    [DialogMaskViewExport(ViewType = typeof (RtfReaderView),
                          ViewModelType = typeof (RtfReaderViewModel))]
    public partial class RtfReaderView : UserControl
    {
        public RtfReaderView()
        {
            InitializeComponent();
        }
    }
}

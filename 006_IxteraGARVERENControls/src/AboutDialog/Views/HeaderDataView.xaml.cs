/*
 * Code-behind for the header data view, whose constructor only loads the label panel and
 * additional-info fields from XAML.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for HeaderDataView.xaml
    /// </summary>
    public partial class HeaderDataView : UserControl
    {
        public HeaderDataView()
        {
            this.InitializeComponent();
        }
    }
}

/*
 * Code-behind for the title bar view, whose constructor only loads its XAML containing the help
 * button.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TitlebarView.xaml
    /// </summary>
    public partial class TitlebarView : UserControl
    {
        public TitlebarView()
        {
            this.InitializeComponent();
        }
    }
}

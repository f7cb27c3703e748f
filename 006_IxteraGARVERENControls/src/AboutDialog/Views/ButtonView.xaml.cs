/*
 * Code-behind for the Border-based button view, whose constructor only loads its XAML.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ButtonView.xaml
    /// </summary>
    public partial class ButtonView : Border
    {
        public ButtonView()
        {
            this.InitializeComponent();
        }
    }
}

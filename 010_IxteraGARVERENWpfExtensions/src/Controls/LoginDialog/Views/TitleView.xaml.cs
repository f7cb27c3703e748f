/*
 * Code-behind for a WPF user control whose whole layout is defined in its XAML.
 */
namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.Views {
    
    
    /// <summary>
    /// TitleView
    /// </summary>
    public partial class TitleView : System.Windows.Controls.UserControl {
        
        public TitleView() {
            // Builds the child elements from the XAML; without it the control renders empty.
            InitializeComponent();
        }
    }
}

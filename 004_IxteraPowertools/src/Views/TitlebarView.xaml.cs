using System.Windows.Controls;

namespace Ixtera.Powertools.Views
{
    /// <summary>
    /// The title bar of the shell: menu toggle, user, logout, minimize, maximize and exit (<see cref="ViewModels.TitlebarViewModel"/>).
    /// </summary>
    public partial class TitlebarView : UserControl
    {
        public TitlebarView()
        {
            InitializeComponent();
        }
    }
}

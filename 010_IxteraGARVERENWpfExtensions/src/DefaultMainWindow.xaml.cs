using System.Windows;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// The main window the bootstrapper shows when the program exports none under the MainWindowExport contract.
    /// </summary>
    public partial class DefaultMainWindow : Window
    {
        public DefaultMainWindow()
        {
            InitializeComponent();
        }
    }
}

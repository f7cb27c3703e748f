using System.Windows;

namespace Ixtera.GARVEREN.WpfExtensions
{
    /// <summary>
    /// Interaction logic for DispatcherWindow.xaml
    /// </summary>
    public partial class DispatcherWindow : Window
    {
        public DispatcherWindow()
        {
            InitializeComponent();
        }
    }
}

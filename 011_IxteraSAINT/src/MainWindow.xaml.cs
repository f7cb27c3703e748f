namespace Ixtera.SAINT
{
    /// <summary>
    /// The setup's window: its title bar and the wizard that shows the pages.
    /// </summary>
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}

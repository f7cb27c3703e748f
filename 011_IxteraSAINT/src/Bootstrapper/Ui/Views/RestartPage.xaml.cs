namespace Ixtera.SAINT.Bootstrapper.Ui.Views
{
    /// <summary>
    /// The page that offers to restart the computer.
    /// </summary>
    public partial class RestartPage
    {
        public RestartPage()
        {
            InitializeComponent();
        }
    }
}

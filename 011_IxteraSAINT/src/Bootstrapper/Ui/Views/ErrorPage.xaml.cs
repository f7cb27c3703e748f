namespace Ixtera.SAINT.Bootstrapper.Ui.Views
{
    /// <summary>
    /// The page that tells why the setup cannot go on.
    /// </summary>
    public partial class ErrorPage
    {
        public ErrorPage()
        {
            InitializeComponent();
        }
    }
}

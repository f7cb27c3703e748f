namespace Ixtera.SAINT.Bootstrapper.Ui.Views
{
    /// <summary>
    /// The welcome page: the welcome text, one button per installation type, the prerequisites' result and the licence.
    /// </summary>
    public partial class WelcomePage
    {
        public WelcomePage()
        {
            InitializeComponent();
        }
    }
}

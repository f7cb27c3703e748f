namespace Ixtera.SAINT.Bootstrapper.Ui.Views
{
    /// <summary>
    /// The first page of an uninstall or upgrade: its text, the prerequisites' result and the button that starts it.
    /// </summary>
    public partial class UninstallUpgradeWelcomePage
    {
        public UninstallUpgradeWelcomePage()
        {
            InitializeComponent();
        }
    }
}

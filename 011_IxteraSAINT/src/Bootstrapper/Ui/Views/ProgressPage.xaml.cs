namespace Ixtera.SAINT.Bootstrapper.Ui.Views
{
    /// <summary>
    /// The page that shows the engine's progress while the bundle is applied.
    /// </summary>
    public partial class ProgressPage
    {
        public ProgressPage()
        {
            InitializeComponent();
        }
    }
}

namespace Ixtera.SAINT.Bootstrapper.Ui.Views
{
    /// <summary>
    /// The last page: the result or the error, the log files and the exit actions.
    /// </summary>
    public partial class FinishPage
    {
        public FinishPage()
        {
            InitializeComponent();
        }
    }
}

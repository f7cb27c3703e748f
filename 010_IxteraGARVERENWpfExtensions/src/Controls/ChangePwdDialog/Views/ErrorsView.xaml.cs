namespace Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ErrorsView.xaml
    /// </summary>
    public partial class ErrorsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorsView" /> class.
        /// </summary>
        public ErrorsView()
        {
            this.InitializeComponent();
        }
    }
}

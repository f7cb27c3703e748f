namespace Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for DetailsView.xaml
    /// </summary>
    public partial class DetailsView : Border
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DetailsView" /> class.
        /// </summary>
        public DetailsView()
        {
            this.InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            LoginDialog.Views.DetailsView.ExecuteTagCommand(sender, ((PasswordBox)sender).Password);
        }

        private void OnPasswordKeyDown(object sender, KeyEventArgs e)
        {
            LoginDialog.Views.DetailsView.ExecuteTagCommand(sender, e.Key);
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using Ixtera.SAINT.Bootstrapper.Ui.ViewModels.Settings;

namespace Ixtera.SAINT.Bootstrapper.Ui.Views
{
    /// <summary>
    /// The settings page: one tab per settings tab of the chosen installation type, each with its components.
    /// </summary>
    public partial class SettingsPage
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = (PasswordBox)sender;
            if (passwordBox.DataContext is DatabaseSelectViewModel viewModel)
            {
                viewModel.UserPassword = passwordBox.Password;
            }
        }
    }
}

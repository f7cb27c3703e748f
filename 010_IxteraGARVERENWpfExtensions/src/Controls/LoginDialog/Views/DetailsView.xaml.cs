using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.Views
{
	public partial class DetailsView : Border
	{
		public DetailsView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the command bound to the sender's Tag with the given parameter; a PasswordBox has no
		/// bindable password, so its text and keys reach the view model this way.
		/// </summary>
		internal static void ExecuteTagCommand(object sender, object parameter)
		{
			var command = ((FrameworkElement)sender).Tag as ICommand;
			if (command != null && command.CanExecute(parameter))
			{
				command.Execute(parameter);
			}
		}

		private void OnPasswordChanged(object sender, RoutedEventArgs e)
		{
			ExecuteTagCommand(sender, ((PasswordBox)sender).Password);
		}

		private void OnPasswordKeyDown(object sender, KeyEventArgs e)
		{
			ExecuteTagCommand(sender, e.Key);
		}
	}
}

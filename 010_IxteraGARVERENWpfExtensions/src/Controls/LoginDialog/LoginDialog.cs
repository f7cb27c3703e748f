/*
 * Shows a modal login or lock dialog around an injected view. ShowDialog first makes the view the
 * main window when the purpose is login. It then wires close actions into the args and sets the
 * title, placement, resize mode and taskbar visibility. Finally it initializes the view and blocks
 * in its modal loop.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.Views;
using Ixtera.GARVEREN.WpfExtensions.Resources;

namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog
{
	/// <summary>
	/// NonShared makes every import receive a new LoginDialog instance.
	/// </summary>
	[Export(typeof(ILoginDialog))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class LoginDialog : ILoginDialog
	{
		private readonly LoginDialogView loginDialogView;

		[ImportingConstructor]
		public LoginDialog(LoginDialogView loginDialogView)
		{
			this.loginDialogView = loginDialogView;
		}

		public void ConfigureWindowResizeMode(Window window)
		{
			window.ResizeMode = ResizeMode.NoResize;
		}

		public void SetWindowTitle(LoginDialogArgs loginDialogArgs, Window window)
		{
			// A caller-supplied title wins. Otherwise the default title is written back into the
			// args, so it stays there for later uses of the same args.
			if (string.IsNullOrEmpty(loginDialogArgs.Title))
			{
				if (loginDialogArgs.Responsibility == LoginDialogResponsibility.Login)
				{
					loginDialogArgs.Title = Resources.Resources.LoginDialog_Caption_Login_Title;
				}
				else
				{
					loginDialogArgs.Title = Resources.Resources.LoginDialog_Caption_Lock_Title;
				}
			}
			window.Title = loginDialogArgs.Title;
		}

		public void Show(LoginDialogArgs loginDialogArgs)
		{
			ShowDialog(loginDialogArgs);
		}

		internal void SetWindowStartupLocation(LoginDialogArgs loginDialogArgs, Window window)
		{
			if (loginDialogArgs.Responsibility != LoginDialogResponsibility.Login)
			{
				// The owner is attached only when the application already has a main window.
				if (Application.Current != null && Application.Current.MainWindow != null)
				{
					window.Owner = Application.Current.MainWindow;
				}
				window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			}
			else
			{
				window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}
		}

		private void ConfigureLoginDialogArgs(LoginDialogArgs loginDialogArgs, Action closeAction)
		{
			loginDialogArgs.OnCloseParent += closeAction;
			// OnCloseParent always gets the close action appended. The default OK handler, which
			// just closes the view, is added only when the caller supplied none.
			if (loginDialogArgs.OnOK == null)
			{
				loginDialogArgs.OnOK += delegate
				{
					closeAction();
				};
			}
		}

		private void SetWindowShowInTaskbar(LoginDialogArgs loginDialogArgs)
		{
			// Without an explicit setting, the window appears in the taskbar only when it has no
			// owner, as for a login or when no main window existed.
			bool defaultValue = loginDialogView.Owner == null;
			loginDialogView.ShowInTaskbar = loginDialogArgs.ShowInTaskbar ?? defaultValue;
		}

		private void ShowDialog(LoginDialogArgs loginDialogArgs)
		{
			if (loginDialogArgs.Responsibility == LoginDialogResponsibility.Login)
			{
				Application.Current.MainWindow = loginDialogView;
			}
			ConfigureLoginDialogArgs(loginDialogArgs, loginDialogView.Close);
			SetWindowTitle(loginDialogArgs, loginDialogView);
			SetWindowStartupLocation(loginDialogArgs, loginDialogView);
			ConfigureWindowResizeMode(loginDialogView);
			// Must follow SetWindowStartupLocation, because the taskbar default reads the Owner
			// set there.
			SetWindowShowInTaskbar(loginDialogArgs);
			loginDialogView.Initialize(loginDialogArgs);
			// Blocks until the view closes, for example through the close action wired into the
			// args.
			loginDialogView.ShowDialog();
		}
	}
}

/*
 * Shows the about box modally. It resolves a fresh view and view model from the service factory,
 * fills a default title into the given args and binds them to the view. It then places the window
 * over its owner or over the screen, picks taskbar visibility and blocks in ShowDialog until the
 * window closes.
 */
using System.ComponentModel.Composition;
using Ixtera.GARVEREN.Controls.AboutDialog.Interfaces;
using Ixtera.GARVEREN.Controls.AboutDialog.ViewModels;
using Ixtera.GARVEREN.Controls.Resources;
using Ixtera.GARVEREN.ServiceLocation;

namespace Ixtera.GARVEREN.Controls.AboutDialog
{
	using System.Windows;
	using System.Windows.Forms;

	[Export(typeof(IAboutDialog))]
	public class AboutDialog : IAboutDialog
	{
		private readonly IServiceFactory serviceFactory;

		[ImportingConstructor]
		public AboutDialog(IServiceFactory serviceFactory)
		{
			this.serviceFactory = serviceFactory;
		}

		public void Show(AboutDialogArgs aboutDialogArgs)
		{
			var aboutDialogView = this.serviceFactory.GetInstance<IAboutDialogView>();
			var aboutDialogViewModel = this.serviceFactory.GetInstance<AboutDialogViewModel>();

			// The default title is written back into the caller's args object, so it stays set
			// after the dialog closes.
			if (string.IsNullOrEmpty(aboutDialogArgs.Title))
			{
				aboutDialogArgs.Title = Resources.Resources.AboutDialog_Caption_Title;
			}

			if (aboutDialogArgs.Owner != null)
			{
				aboutDialogView.Icon = aboutDialogArgs.Owner.Icon;
			}

			aboutDialogViewModel.AboutDialogArgs = aboutDialogArgs;
			aboutDialogViewModel.Activate = aboutDialogArgs.ActivateCommand;
			aboutDialogView.DataContext = aboutDialogViewModel;

			// This must run before the taskbar check below, because it is the step that assigns
			// the view's Owner; without an owner the window shows in the taskbar by default.
			this.SetWindowStartupLocation(aboutDialogView, aboutDialogArgs.Owner);

			var defaultShowInTaskbar = aboutDialogView.Owner == null;
			aboutDialogView.ShowInTaskbar = aboutDialogArgs.ShowInTaskbar ?? defaultShowInTaskbar;

			aboutDialogView.ShowDialog();
		}

		private void SetWindowStartupLocation(IAboutDialogView aboutDialogView, Window owner)
		{
			if (owner != null)
			{
				aboutDialogView.Owner = owner;
				aboutDialogView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
				return;
			}

			aboutDialogView.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}
	}
}

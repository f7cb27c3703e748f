/*
 * Holds the command, caption, cancel flag and automation id that describe one about-dialog button;
 * only the cancel flag is fixed at construction.
 */
using System;
using System.Windows.Input;

namespace Ixtera.GARVEREN.Controls.AboutDialog
{
	internal class AboutDialogButtonDescription : IAboutDialogButtonDescription
	{
		public AboutDialogButtonDescription(ICommand command, string caption, bool isCancel)
		{
			this.Command = command;
			this.Caption = caption;
			this.IsCancel = isCancel;
		}

		public Guid AutomationId { get; set; }

		public string Caption { get; set; }

		public ICommand Command { get; set; }

		public bool IsCancel { get; }
	}
}

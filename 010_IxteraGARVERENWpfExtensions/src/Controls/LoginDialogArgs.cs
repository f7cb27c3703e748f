/*
 * Carries everything a login or lock dialog needs: texts, button captions and tooltips,
 * credentials, lock state, purpose, taskbar choice and callbacks. The callbacks cover OK
 * (receiving the current user), cancel and a failed login.
 */
using System;
using Ixtera.GARVEREN.Controls;
using Ixtera.GARVEREN.Security;
using Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog;

namespace Ixtera.GARVEREN.WpfExtensions.Controls
{
	public class LoginDialogArgs : DialogArgs
	{
		private int minLenpwd;

		public Action OnCancel;

		public Action OnLoginFailed;

		public Action<CurrentUser> OnOK;

		public string CancelButtonCaption
		{
			get;
			set;
		}

		public string CancelButtonTooltip
		{
			get;
			set;
		}

		public object Image
		{
			get;
			set;
		}

		public bool IsLocked
		{
			get;
			set;
		}

		public string LoginButtonCaption
		{
			get;
			set;
		}

		public string LoginButtonTooltip
		{
			get;
			set;
		}

		public string LoginDialogInfoText
		{
			get;
			set;
		}

		public string Password
		{
			get;
			set;
		}

		public LoginDialogResponsibility Responsibility
		{
			get;
			set;
		}

		public bool ShowCloseWhenLocked
		{
			get;
			set;
		}

		public string UserName
		{
			get;
			set;
		}

		/// <summary>
		/// Null leaves the choice to the dialog, which then shows it in the taskbar only when the
		/// window has no owner.
		/// </summary>
		public bool? ShowInTaskbar
		{
			get;
			set;
		}

		public int PasswordMinLen
		{
			get
			{
				return minLenpwd;
			}
			set
			{
				// A negative length is ignored, and the last accepted value (0 initially) stays.
				if (value >= 0)
				{
					minLenpwd = value;
				}
			}
		}

		/// <summary>
		/// Chains to the text constructor with null, so the info text starts unset.
		/// </summary>
		public LoginDialogArgs()
			: this((string)null)
		{
		}

		public LoginDialogArgs(string loginInfoText)
		{
			LoginDialogInfoText = loginInfoText;
		}
	}
}

/*
 * Holds the settings and callbacks for a change-password dialog, including a minimum password
 * length that rejects negative values.
 */
using Ixtera.GARVEREN.Controls;
using System;
using System.Windows.Media.Imaging;

namespace Ixtera.GARVEREN.WpfExtensions.Controls
{
	public class ChangePwdDialogArgs : DialogArgs
	{
		private int minLenpwd;

		public Action OnCancel;

		public Action OnOK;

		public BitmapImage Image
		{
			get;
			set;
		}

		public string ChangePwdDialogInfoText
		{
			get;
			set;
		}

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
				// A negative value is ignored, and the last accepted length (0 at first) stays.
				if (value >= 0)
				{
					minLenpwd = value;
				}
			}
		}
	}
}

/*
 * Code-behind for a Border-based view that only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.Views
{
	public partial class ErrorsView : Border
	{
		public ErrorsView()
		{
			InitializeComponent();
		}
	}
}

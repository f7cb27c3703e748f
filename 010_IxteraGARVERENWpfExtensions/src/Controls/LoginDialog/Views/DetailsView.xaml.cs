using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog.Views
{
	public partial class DetailsView : Border
	{
		public DetailsView()
		{
			InitializeComponent();
		}
	}
}

namespace Ixtera.GARVEREN.WpfExtensions.Controls.ChangePwdDialog.Views
{
    using System.Windows.Controls;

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
    }
}

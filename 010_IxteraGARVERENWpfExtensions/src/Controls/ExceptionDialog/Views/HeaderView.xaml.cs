namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// View used in <see cref="ExceptionDialogView"/> and in <see cref="FallbackExceptionDialogView"/> to present the image and the header
    /// </summary>
    public partial class HeaderView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HeaderView"/> class.
        /// </summary>
        public HeaderView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

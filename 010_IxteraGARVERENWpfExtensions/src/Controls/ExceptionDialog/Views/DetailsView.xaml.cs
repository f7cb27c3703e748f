namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// View used to present detailed information on exceptions.</summary>
    /// <remarks>This is also used in the <see cref="ExceptionDialogView"/>.</remarks>
    public partial class DetailsView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DetailsView"/> class.
        /// </summary>
        public DetailsView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}

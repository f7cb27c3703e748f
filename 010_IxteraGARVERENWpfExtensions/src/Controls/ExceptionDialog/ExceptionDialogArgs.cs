namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog
{
    using System;
    using System.Windows.Media.Imaging;

    using Ixtera.GARVEREN.Controls;

    /// <summary>
    /// The arguments required to initialize an <see cref="ExceptionDialogView"/>.
    /// </summary>
    public class ExceptionDialogArgs : DialogArgs
    {
        #region Fields

        /// <summary>
        /// Raised when the button Ok is clicked.
        /// </summary>
        public Action OnOk;

        /// <summary>
        /// Raised when the button "Send" is clicked.
        /// </summary>
        public Action OnSend;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogArgs" /> class.
        /// </summary>
        /// <param name="exception">The execption to display details.</param>
        public ExceptionDialogArgs(Exception exception) : this(exception, string.Empty, string.Empty, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogArgs" /> class.
        /// </summary>
        /// <param name="exception">The execption to display details.</param>
        /// <param name="title">The main title of the view.</param>
        public ExceptionDialogArgs(Exception exception, string title) : this(exception, title, string.Empty, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogArgs" /> class.
        /// </summary>
        /// <param name="exception">The execption to display details.</param>
        /// <param name="title">The main title of the view.</param>
        /// /// <param name="header">The headline next to the image.</param>
        public ExceptionDialogArgs(Exception exception, string title, string header) : this(exception, title, header, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogArgs" /> class.
        /// </summary>
        /// <param name="exception">The execption to display details.</param>
        /// <param name="title">The main title of the view.</param>
        /// <param name="header">The headline next to the image.</param>
        /// <param name="image">The desired image.</param>
        public ExceptionDialogArgs(Exception exception, string title, string header, BitmapImage image) : this(exception, title, header, image, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogArgs" /> class.
        /// </summary>
        /// <param name="exception">The execption to display details.</param>
        /// <param name="title">The main title of the view.</param>
        /// <param name="header">The headline next to the image.</param>
        /// <param name="image">The desired image.</param>
        /// <param name="onSend">Called when the button send is clicked.</param>
        public ExceptionDialogArgs(Exception exception, string title, string header, BitmapImage image, Action onSend)
        {
            this.Exception = exception;
            this.Title = title;
            this.Header = header;
            this.Image = image;
            this.OnSend += onSend;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the execption.
        /// </summary>
        public Exception Exception { get; }

        /// <summary>
        /// Gets the image (optional).
        /// </summary>
        public BitmapImage Image { get; }

        #endregion
    }
}

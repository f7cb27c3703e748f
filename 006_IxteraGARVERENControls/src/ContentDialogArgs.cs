namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Windows;

    /// <summary>
    ///     The arguments passed to the appropriate 'Show' method of a dialog.
    /// </summary>
    public class ContentDialogArgs : ContentDialogArgsBase<FrameworkElement, IContentDialogContext>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ContentDialogArgs" /> class.
        /// </summary>
        /// <param name="title">The title of the dialog, can be string or image.</param>
        /// <param name="dialogView">The view of the dialog.</param>
        /// <param name="contentDialogContext">The context of the view.</param>
        public ContentDialogArgs(object title, FrameworkElement dialogView, IContentDialogContext contentDialogContext)
        {
            this.Title = title;
            this.DialogView = dialogView;
            this.DialogContext = contentDialogContext;
        }

        #region Properties / Indexers

        #region Instance - public

        #region Interface - public

        /// <summary>
        /// Gets or sets the active button.
        /// </summary>
        /// <value>
        /// The active button.
        /// </value>
        public DialogDefaultButton ActiveButton
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog shall have transparent background.
        /// </summary>
        [Obsolete("Removed with the next major version of the GARVEREN. Dialog does no longer support setting the transparency.")]
        public bool AllowTransparency
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the default button.
        /// </summary>
        /// <value>
        /// The default button.
        /// </value>
        public DialogDefaultButton DefaultButton
        {
            get; set;
        }

        /// <summary>
        /// Gets the dialog title.
        /// </summary>
        /// <value>
        /// The dialog title.
        /// </value>
        public object Title
        {
            get;
        }

        #endregion Interface - public

        #endregion Instance - public

        #endregion Properties / Indexers
    }
}

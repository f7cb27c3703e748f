namespace Ixtera.GARVEREN.Controls {
    /// <summary>
    /// This interface defines the possibilities of a general dialog that has a content, a header and three buttons.
    /// </summary>
    public interface IContentDialog
    {
        /// <summary>
        /// Does the actual showing of the dialog using a given context.
        /// </summary>
        /// <param name="args">The <see cref="ContentDialogArgs"/>.</param>
        void Show(ContentDialogArgs args);
    }

}

namespace Ixtera.GARVEREN.Controls {
    /// <summary>
    /// This interface defines the possibilities of general dialog that shows the application name, version
    /// and copyright.
    /// </summary>
    public interface IAboutDialog
    {
        /// <summary>
        /// Does the actual showing of the dialog using a given context.
        /// </summary>
        /// <param name="aboutDialogArgs">The <see cref="AboutDialogArgs"/>.</param>
        void Show(AboutDialogArgs aboutDialogArgs);
    }
}

namespace Ixtera.GARVEREN.WpfExtensions.Controls
{
    /// <summary>
    /// Interface for the login dialog box.
    /// </summary>
    public interface ILoginDialog
    {
        /// <summary>
        /// Shows the login dialog box.
        /// </summary>
        /// <param name="loginDialogArgs">The login dialog box args.</param>
        void Show(LoginDialogArgs loginDialogArgs);
    }
}

namespace Ixtera.GARVEREN.WpfExtensions.Controls
{
    /// <summary>
    /// Interface for the change password dialog box.
    /// </summary>
    public interface IChangePwdDialog
    {
        /// <summary>
        /// Shows the change password dialog box.
        /// </summary>
        /// <param name="changePwdDialogArgs">The change password dialog box args.</param>
        void Show(ChangePwdDialogArgs changePwdDialogArgs);
    }
}

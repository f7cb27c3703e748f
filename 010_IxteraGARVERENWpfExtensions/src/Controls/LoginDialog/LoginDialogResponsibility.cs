namespace Ixtera.GARVEREN.WpfExtensions.Controls.LoginDialog
{
    /// <summary>
    /// Enum of different responsibility for a login dialog.
    /// </summary>
    public enum LoginDialogResponsibility 
    {
        /// <summary>
        /// Login operations.
        /// </summary>
        Login,

        /// <summary>
        /// Unlock operations.
        /// </summary>
        Unlock,

        /// <summary>
        /// Unlock operations under no security mode.
        /// </summary>
        UnlockNoScurity
    }
}

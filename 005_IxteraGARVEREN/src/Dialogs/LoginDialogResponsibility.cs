/*
 * Three modes with fixed values 0, 1 and 2, so stored numbers stay stable.
 */
namespace Ixtera.GARVEREN.Dialogs {
    public enum LoginDialogResponsibility
    {
        Login = 0,
        Unlock = 1,
        UnlockNoScurity = 2
    }
}

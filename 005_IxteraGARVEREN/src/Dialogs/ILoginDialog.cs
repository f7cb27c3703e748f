/*
 * Contract for a dialog shown with LoginDialogArgs, returning nothing.
 */
namespace Ixtera.GARVEREN.Dialogs {
    public interface ILoginDialog {
        void Show(LoginDialogArgs loginDialogArgs);
    }
}

/*
 * Contract for a dialog shown with ChangePwdDialogArgs, returning nothing.
 */
namespace Ixtera.GARVEREN.Dialogs
{
    public interface IChangePwdDialog
    {
        void Show(ChangePwdDialogArgs changePwdDialogArgs);
    }
}

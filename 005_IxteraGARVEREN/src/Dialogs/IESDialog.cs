/*
 * Contract for a dialog shown with ESDialogArgs, returning nothing.
 */
namespace Ixtera.GARVEREN.Controls {
    public interface IESDialog {
        void Show(ESDialogArgs args);
    }
}

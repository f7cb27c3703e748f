/*
 * Two parameterless calls, Show and Close, with no result.
 */
namespace Ixtera.GARVEREN.Dialogs {
    public interface ISplashScreen {

        void Close();
        void Show();
    }
}

/*
 * Two parameterless calls, Show and Close, with no result.
 */
namespace Ixtera.GARVEREN.Controls {
    public interface ISplashScreen {

        void Close();
        void Show();
    }
}

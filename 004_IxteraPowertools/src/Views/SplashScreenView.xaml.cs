using Ixtera.GARVEREN.Controls;

namespace Ixtera.Powertools.Views
{
    /// <summary>
    /// The splash screen of Powertools: the GARVEREN <see cref="SplashScreen"/>, which shows the start progress
    /// (an IProgressNotification) and closes itself when the last step is reported.
    /// </summary>
    public partial class SplashScreenView : SplashScreen
    {
        public SplashScreenView()
        {
            InitializeComponent();
        }
    }
}

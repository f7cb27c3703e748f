using Ixtera.GARVEREN.WpfExtensions;
using Ixtera.Powertools.Views;
using System.Windows;

namespace Ixtera.Powertools
{
    public partial class App : WpfApplication
    {
        #region protected methods

        /// <summary>
        /// Creates the splash screen.
        /// </summary>
        /// <returns>A visible closed splashscreen window.</returns>
        protected override Window CreateSplashScreen()
        {
            // Returns a new window each time; the base class decides when it is shown and closed.
            return new SplashScreenView();
        }

        /// <summary>
        /// Returns the number of progress steps not covered by the managers.
        /// </summary>
        /// <returns>Amount of additional progress steps to cover all managers.</returns>
        protected override int GetNumberOfAdditionalProgressSteps()
        {
            // Adds two steps to the splash progress count on top of the managers' own, so the bar
            // only reaches the end when those two steps are reported.
            return 2;
        }

        #endregion protected methods
    }
}

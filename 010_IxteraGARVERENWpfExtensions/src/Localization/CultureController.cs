using System.ComponentModel.Composition;
using System.Globalization;
using System.Threading;

namespace Ixtera.GARVEREN.Localization
{
    /// <summary>
    /// Sets the UI culture of the calling (UI) thread and of threads started later; resources looked up
    /// afterwards come in that culture.
    /// </summary>
    [Export(typeof(ICultureController))]
    public class CultureController : ICultureController
    {
        public void SetUICulture(CultureInfo culture)
        {
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}

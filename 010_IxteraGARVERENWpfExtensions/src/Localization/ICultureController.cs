using System.Globalization;

namespace Ixtera.GARVEREN.Localization
{
    /// <summary>
    /// Switches the culture the user interface is shown in (after a login, the user's culture).
    /// </summary>
    public interface ICultureController
    {
        /// <summary>
        /// Shows the user interface in the given culture from now on.
        /// </summary>
        /// <param name="culture">The culture.</param>
        void SetUICulture(CultureInfo culture);
    }
}

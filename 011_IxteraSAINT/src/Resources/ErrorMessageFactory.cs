using System.ComponentModel;
using System.Globalization;

namespace Ixtera.SAINT.Resources
{
    /// <summary>
    /// Gives the text for an error code: the ErrorResources entry "e&lt;decimal&gt;", or "e0x&lt;hex&gt;" for HRESULTs,
    /// and the system's text with the code where the resources lack it.
    /// </summary>
    internal static class ErrorMessageFactory
    {
        public static string GetErrorMessage(int errorCode)
        {
            var key = errorCode < 0 ? "e0x" + errorCode.ToString("x8", CultureInfo.InvariantCulture) : "e" + errorCode.ToString(CultureInfo.InvariantCulture);
            var message = ErrorResources.ResourceManager.GetString(key, ErrorResources.Culture);
            return message ?? string.Format(CultureInfo.InvariantCulture, "{0} (0x{1:X8})", new Win32Exception(errorCode).Message, errorCode);
        }
    }
}

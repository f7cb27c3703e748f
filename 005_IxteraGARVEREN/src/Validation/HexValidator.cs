/*
 * Delegates directly to the IsStringHex string extension.
 */
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Validation
{
    public static class HexValidator
    {
        public static bool IsValidHex(string value)
        {
            return value.IsStringHex();
        }
    }
}

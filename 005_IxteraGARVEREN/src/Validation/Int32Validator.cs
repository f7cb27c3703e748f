/*
 * Checks whether text is an acceptable whole number for the current culture within optional
 * inclusive limits. A lone negative sign is accepted when negatives are allowed.
 */
using System.Threading;
using System.Linq;

namespace Ixtera.GARVEREN.Validation
{
    public static class Int32Validator
    {
        #region Public Methods
        public static bool IsValidInteger(string value, int? minimum = null, int? maximum = null)
        {
            var negativeSign = Thread.CurrentThread.CurrentCulture.NumberFormat.NegativeSign;
            var positiveSign = Thread.CurrentThread.CurrentCulture.NumberFormat.PositiveSign;

            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            // "-0" is refused outright even though it would parse as 0.
            if (value.Equals(negativeSign + "0"))
            {
                return false;
            }

            if (value == negativeSign)
            {
                return minimum == null || minimum < 0;
            }

            // "+5" fails here even though int.TryParse would accept it.
            if (value == positiveSign || value.First().ToString() == positiveSign)
            {
                return false;
            }

            int parsedValue;

            // Text outside the Int32 range, such as "3000000000", fails to parse and returns
            // false. Default parsing allows surrounding white space, so " 5" passes.
            if (int.TryParse(value, out parsedValue))
            {
                if (maximum != null && parsedValue > maximum.Value)
                {
                    return false;
                }

                if (minimum != null && parsedValue < minimum.Value)
                {
                    return false;
                }

                return true;
            }

            return false;
        } 
        #endregion
    }
}

/*
 * Decides whether text is an acceptable decimal for the current thread culture. It checks optional
 * inclusive minimum and maximum values and an optional limit on the digits after the separator. A
 * lone separator or sign counts as acceptable when the limits leave room for some value that
 * starts that way. Full entries are parsed with only a leading sign and a decimal point allowed,
 * so group separators, exponents and surrounding spaces fail.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Validation
{
    public static class DecimalValidator
    {
        #region Public Methods
        public static bool IsValidDecimalWithLeadingSignAndDecimalSeparator(string value,
            decimal? minimum = null,
            decimal? maximum = null,
            int? numberOfAllowedDecimalPoints = null)
        {
            // These act as bounds on what a partial entry could still become: a lone separator
            // covers 0 to 1, and a negative sign followed by a separator covers -1 to 0.
            var plus = 1;
            var zero = 0;
            var minus = -1;

            if (value == null) return false;

            var currencyDecimal = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // Example: "1.5" with zero allowed decimals fails here, before any parsing.
            if (value.Contains(currencyDecimal) &&
                numberOfAllowedDecimalPoints != null && numberOfAllowedDecimalPoints == 0)
                return false;

            // Example: "." with minimum 2 fails because 2 < 1 is false, while minimum 0.5 and
            // maximum 10 pass.
            if (value == currencyDecimal)
            {
                return (numberOfAllowedDecimalPoints == null || numberOfAllowedDecimalPoints > zero)
                       && (minimum == null || minimum < plus)
                       && (maximum == null || maximum > zero);
            }

            // "-." can only become a value between -1 and 0, so it needs a minimum below 0 and a
            // maximum above -1.
            if (value == Thread.CurrentThread.CurrentCulture.NumberFormat.NegativeSign + currencyDecimal)
            {
                return (numberOfAllowedDecimalPoints == null || numberOfAllowedDecimalPoints > zero)
                       && (minimum == null || minimum < zero)
                       && (maximum == null || maximum > minus);
            }

            // A leading positive sign is always refused. On an empty string FirstOrDefault yields
            // the null character, which does not match, so the empty string falls through and
            // fails to parse.
            if (value == Thread.CurrentThread.CurrentCulture.NumberFormat.PositiveSign
                || value.FirstOrDefault().ToString() == Thread.CurrentThread.CurrentCulture.NumberFormat.PositiveSign)
            {
                return false;
            }

            // A lone negative sign passes whenever the minimum allows negatives; the maximum is
            // not consulted.
            if (value == Thread.CurrentThread.CurrentCulture.NumberFormat.NegativeSign)
            {
                return minimum == null || minimum < zero;
            }

            decimal parsedValue;

            // Example: "12.345" with two allowed decimals parses and may meet the limits, but
            // fails the final count of 3 digits after the separator.
            return Decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, Thread.CurrentThread.CurrentCulture, out parsedValue)
                   && IsEqualToOrGreaterThanMinimum(parsedValue, minimum)
                   && IsEqualToOrSmallerThanMaximum(parsedValue, maximum)
                   && !ExceedsNumberOfAllowedDecimalPoints(value, numberOfAllowedDecimalPoints);
        } 
        #endregion

        #region Private Methods

        /// <summary>
        /// Counts every character after the first separator, so a value without one counts 0.
        /// Convert.ToChar throws if the culture's separator is longer than one character.
        /// </summary>
        private static bool ExceedsNumberOfAllowedDecimalPoints(string value, int? numberOfAllowedDecimalPoints)
        {
            if (value == null || numberOfAllowedDecimalPoints == null)
            {
                return false;
            }

            int numberOfDecimalPoints =
                value
                    .SkipWhile(c => c != Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator))
                    .Skip(1)
                    .Count();

            return numberOfDecimalPoints > numberOfAllowedDecimalPoints;
        }

        /// <summary>
        /// A null limit means no bound; an equal value passes.
        /// </summary>
        private static bool IsEqualToOrGreaterThanMinimum(decimal value, decimal? minimum)
        {
            var isEqualOrGreaterThanMinimum = true;

            if (minimum != null)
            {
                isEqualOrGreaterThanMinimum = value >= minimum;
            }

            return isEqualOrGreaterThanMinimum;
        }

        /// <summary>
        /// A null limit means no bound; an equal value passes.
        /// </summary>
        private static bool IsEqualToOrSmallerThanMaximum(decimal value, decimal? maximum)
        {
            var isEqualOrSmallerThanMaximum = true;

            if (maximum != null)
            {
                isEqualOrSmallerThanMaximum = value <= maximum;
            }

            return isEqualOrSmallerThanMaximum;
        } 
        #endregion
    }
}

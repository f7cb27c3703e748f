/*
 * Validates text typed into a text box as a duration below one day in the current culture's
 * format. Input is rejected when it starts with a minus sign, fails TimeSpan parsing, parses to
 * one day or more, or has a time part with more digits than allowed. A single trailing time
 * separator and then a single trailing decimal separator are dropped first, so text ending in a
 * separator is judged by what precedes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Ixtera.GARVEREN.Behaviors;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    /// <summary>
    /// TextBox Behavior to mask/formatt a TimeSpan values
    /// </summary>
    public class TextBoxTimeSpanMaskingBehavior : TextBoxMaskingBehaviorBase
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes a new instance of the <see cref = "TextBoxTimeSpanMaskingBehavior" /> class.
        /// </summary>
        public TextBoxTimeSpanMaskingBehavior()
        {
            this.IsTextBoxClearingAllowed = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the specified value to validate is valid.
        /// </summary>
        /// <param name="valueToValidate">The value to validate.</param>
        /// <returns>
        ///   <c>true</c> if the specified value to validate is valid; otherwise, <c>false</c>.
        /// </returns>
        protected internal override bool IsValid(string valueToValidate)
        {
            if (valueToValidate.StartsWith("-"))
            {
                return false;
            }

            // Removed before parsing because a trailing separator would make the text fail to
            // parse; with ":" as separator, "01:30:" is checked as "01:30".
            if (valueToValidate.EndsWith(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator))
            {
                valueToValidate = valueToValidate.Remove(valueToValidate.Length - 1);
            }
            
            if (valueToValidate.EndsWith(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                valueToValidate = valueToValidate.Remove(valueToValidate.Length - 1);
            }
            
            TimeSpan parsedTime;

            bool result;
            // A day count parses successfully, as in "1.02:00", so this Days check is what keeps
            // the value under 24 hours.
            if ((result = TimeSpan.TryParse(valueToValidate, CultureInfo.CurrentCulture, out parsedTime)) == true &&
                parsedTime.Days > 0)
            {
                result = false;
            }
            
            if (result && !this.NoTimePartHasMoreThanAllowedFigures(valueToValidate, CultureInfo.CurrentCulture))
            {
                result = false;
            }

            return result;   
        }

        /// <summary>
        /// Splits on the time separator and allows each part at most two characters, except that
        /// exactly one part may contain the decimal separator with up to two digits before it and
        /// three after it; no long parts pass, two or more fail.
        /// </summary>
        private bool NoTimePartHasMoreThanAllowedFigures(string valueToValidate, CultureInfo cultureInfo)
        {
            var parts = valueToValidate.Split(new[] { cultureInfo.DateTimeFormat.TimeSeparator }, StringSplitOptions.None);

            var partsWithMoreThanTwoFigures = parts.Where(p => p.Length > 2).ToList();

            if (partsWithMoreThanTwoFigures.Count == 1)
            {
                var partWithMoreThanTwoFigures = partsWithMoreThanTwoFigures.First();
                if (!partWithMoreThanTwoFigures.Contains(cultureInfo.NumberFormat.NumberDecimalSeparator))
                {
                    return false;
                }

                var index = partWithMoreThanTwoFigures.IndexOf(cultureInfo.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal);
                var beforeSep = partWithMoreThanTwoFigures.Substring(0, index);
                var afterSep = partWithMoreThanTwoFigures.Substring(index + 1);
                
                if (beforeSep.Length > 2)
                {
                    return false;
                }

                // For example "23:59:59.123" passes, while "23:59:59.1234" fails on its four
                // fractional digits and "123:00" fails because its long part has no decimal
                // separator.
                if (afterSep.Length > 3)
                {
                    return false;
                }

                return true;
            }

            return partsWithMoreThanTwoFigures.Count == 0;
        }

        #endregion
    }
}

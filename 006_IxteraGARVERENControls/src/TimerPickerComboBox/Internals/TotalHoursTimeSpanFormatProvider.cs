namespace Ixtera.GARVEREN.Controls.TimerPickerComboBox.Internals
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Using a TimeSpan like "hh:mm:ss" will wrap to days if the total hour goes beyond 24.
    /// This provider supports the custom specifiers "H" and "HH", which are replaced by the
    /// total number of hours, and removes trailing fraction digits that are not needed.
    /// Parsing is supported if "H" is at the beginning of the format.
    /// </summary>
    internal class TotalHoursTimeSpanFormatProvider : IFormatProvider, ICustomFormatter
    {
        private const string TrailingFractionRegexFormat = @"((\\{0}|\\\.)?|'.?')?f*$";
        private static readonly Regex LeadingHoursRegex = new Regex(@"(-?\d+)(.+)", RegexOptions.Compiled);
        private static readonly ConcurrentDictionary<string, Regex> TrailingFractionRegexes = new ConcurrentDictionary<string, Regex>();

        /// <summary>
        /// Allows a value to format itself using a format string and formatting information. 
        /// </summary>
        /// <param name="format">
        /// A format string containing formatting information.
        /// </param>
        /// <param name="arg">
        /// An object to format.
        /// </param>
        /// <param name="formatProvider">
        /// An object that supplies formatting information.
        /// </param>
        /// <returns>
        /// The string representation of the value of <paramref name="arg"/>, formatted as specified by <paramref name="format"/> and <paramref name="formatProvider"/>.
        /// </returns>
        /// <exception cref="ArgumentException">arg must be a TimeSpan</exception>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (!(arg is TimeSpan))
            {
                throw new ArgumentException("arg must be a TimeSpan");
            }

            var input = (TimeSpan)arg;
            var info = GetNumberFormatInfo(formatProvider);
            if (format.Contains("H"))
            {
                var hours = ((int)Math.Abs(input.TotalHours)).ToString(formatProvider);
                if (format.Contains("HH"))
                {
                    // Pad two digits if requested:
                    hours = hours.PadLeft(2, '0');
                    if (input.TotalHours < 0)
                    {
                        hours = info.NegativeSign + hours;
                    }

                    format = format.Replace("HH", @"\" + string.Join(@"\", hours.ToCharArray()));
                    hours = ((int)Math.Abs(input.TotalHours)).ToString(formatProvider);
                }

                if (input.TotalHours < 0)
                {
                    hours = info.NegativeSign + hours;
                }

                while (format.Contains("H"))
                {
                    format = format.Replace("H", @"\" + string.Join(@"\", hours.ToCharArray()));
                }
            }

            var lastIndex = format.Length - 1;
            var trailingFractions = 0;
            while (format.Substring(lastIndex, 1) == "f")
            {
                lastIndex--;
                trailingFractions++;
            }

            if (trailingFractions > 0)
            {
                if (input.Milliseconds == 0)
                {
                    format = GetTrailingFractionRegex(info).Replace(format, string.Empty);
                }
                else
                {
                    var neededFractions = Math.Round(input.TotalSeconds - Math.Floor(input.TotalSeconds), 3).ToString("#.###", System.Globalization.CultureInfo.InvariantCulture).Trim(System.Globalization.CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator[0]).Length;
                    var removeFractions = trailingFractions - neededFractions;
                    if (removeFractions > 0 && removeFractions < format.Length)
                    {
                        format = format.Remove(format.Length - removeFractions);
                    }
                }
            }

            return input.ToString(format, formatProvider);
        }

        /// <summary>
        /// Returns an object that provides formatting services for the specified type.
        /// </summary>
        /// <param name="formatType">An object that specifies the type of format object to return.</param>
        /// <returns>
        /// An instance of the object specified by <paramref name="formatType"/>, if the <see cref="T:System.IFormatProvider"/> implementation can supply that type of object; otherwise, null.
        /// </returns>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }

            if (formatType == typeof(TotalHoursTimeSpanFormatProvider))
            {
                return this;
            }

            return null;
        }

        internal bool TryParseExact(string input, string format, IFormatProvider formatProvider, out TimeSpan result)
        {
            var hoursImposedByFormat = TimeSpan.Zero;
            var negativeHours = false;
            TimeSpan timeSpan;
            if (format.StartsWith("H"))
            {
                var match = LeadingHoursRegex.Match(input);
                if (match.Success)
                {
                    double hours;
                    double.TryParse(match.Groups[1].Value, out hours);

                    input = match.Groups[2].Value;
                    hoursImposedByFormat = TimeSpan.FromHours(hours);
                    negativeHours = match.Groups[1].Value.StartsWith("-");
                    format = format.TrimStart('H');
                }
            }
            else if (format.Contains("H"))
            {
                throw new FormatException("Can only parse TimeSpan if 'H' is at the beginning!");
            }

            if (!TimeSpan.TryParseExact(input, format, formatProvider, out timeSpan))
            {
                var success = false;
                while (!success && format.EndsWith("ff"))
                {
                    format = format.Remove(format.Length - 1);
                    success = TimeSpan.TryParseExact(input, format, formatProvider, out timeSpan);
                }

                if (!success)
                {
                    format = GetTrailingFractionRegex(GetNumberFormatInfo(formatProvider)).Replace(format, string.Empty);
                    success = TimeSpan.TryParseExact(input, format, formatProvider, out timeSpan);
                }

                if (!success)
                {
                    result = TimeSpan.Zero;
                    return false;
                }
            }

            if (negativeHours)
            {
                result = hoursImposedByFormat - timeSpan;
            }
            else
            {
                result = hoursImposedByFormat + timeSpan;
            }

            return true;
        }

        private static System.Globalization.NumberFormatInfo GetNumberFormatInfo(IFormatProvider formatProvider)
        {
            System.Globalization.NumberFormatInfo info = null;
            if (formatProvider != null)
            {
                info = (System.Globalization.NumberFormatInfo)formatProvider.GetFormat(typeof(System.Globalization.NumberFormatInfo));
            }

            if (info == null)
            {
                info = System.Globalization.NumberFormatInfo.CurrentInfo;
            }

            return info;
        }

        private static Regex GetTrailingFractionRegex(System.Globalization.NumberFormatInfo info)
        {
            return TrailingFractionRegexes.GetOrAdd(info.NumberDecimalSeparator, s => new Regex(string.Format(TrailingFractionRegexFormat, Regex.Escape(s)), RegexOptions.Compiled | RegexOptions.Singleline));
        }
    }
}

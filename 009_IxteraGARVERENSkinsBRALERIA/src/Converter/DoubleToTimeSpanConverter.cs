/*
 * Converts between a millisecond count and display text for a time span. Convert formats the
 * milliseconds as a TimeSpan, as total hours, or with a custom format from the parameter;
 * ConvertBack reads text back to milliseconds.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class DoubleToTimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            double milliseconds;
            // Parsed in the current culture; text that is not a number, or is infinite or NaN,
            // yields a zero TimeSpan object rather than text.
            var result = double.TryParse(value.ToString(), out milliseconds);

            if (result)
            {
                if (double.IsInfinity(milliseconds) || double.IsNaN(milliseconds))
                {
                    return default(TimeSpan);
                }

                var t = TimeSpan.FromMilliseconds(milliseconds);

                if (parameter != null)
                {
                    var format = System.Convert.ToString(parameter);
                    if (string.IsNullOrEmpty(format))
                    {
                        return t.ToString();
                    }

                    // TotalHours is matched before custom formats: 5400000 ms gives "1.5" in an
                    // English culture, with up to four decimals.
                    switch (format)
                    {
                        case "TotalHours":
                            return string.Format(culture, "{0:0.####}", t.TotalHours);
                    }
                    
                    // Any other parameter is a TimeSpan custom format, e.g. hh\:mm turns 5400000
                    // into "01:30"; a format TimeSpan rejects, such as one with an unescaped
                    // colon, throws and falls back to "01:30:00".
                    var f = "{0:" + format + "}";
                    try
                    {
                        return string.Format(culture, f, t);
                    }
                    catch (Exception)
                    {
                        return t.ToString();
                    }
                }
                else
                {
                    return t.ToString();
                }
            }

            return default(TimeSpan);
        }

        /// <summary>
        /// Reads either a plain number taken as hours or time span text; with the TotalHours
        /// parameter the number is read in the given culture. Anything else gives 0.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            var str = value.ToString();

            double d;
            if (string.Equals(System.Convert.ToString(parameter), "TotalHours")
                && double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, culture, out d))
            {
                return TimeSpan.FromHours(d).TotalMilliseconds;
            }

            // The number check comes before TimeSpan parsing, so "2" means 2 hours (7200000), not
            // the 2 days TimeSpan.TryParse would read.
            if (double.TryParse(str, out d))
            {
                return TimeSpan.FromHours(d).TotalMilliseconds;
            }

            TimeSpan t;
            if (TimeSpan.TryParse(str, culture, out t))
            {
                return t.TotalMilliseconds;
            }

            return 0;
        }
    }
}

/*
 * Turns a pair of bound values, a millisecond offset and a reference date and time, into the text
 * of the reference plus the offset, formatted by an optional parameter. Only display is supported,
 * and ConvertBack returns null.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Converter
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    public class DoubleToDateTimeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return null;
            }

            if (values.Count() != 2)
            {
                return null;
            }

            var formatter = string.Empty;
            var timeReference = DateTime.MinValue;
            var milliseconds = TimeSpan.Zero;

            double yPos;
            // The offset is parsed in the current culture; an unparsable, infinite or NaN offset
            // counts as zero, so the reference itself is shown. An offset of 90000 moves the
            // reference 1 minute 30 seconds later.
            var result = double.TryParse(values[0].ToString(), out yPos);

            // fill the Timestamp
            if (result && !(double.IsInfinity(yPos) || double.IsNaN(yPos)))
            {
                milliseconds = TimeSpan.FromMilliseconds(yPos);
            }

            DateTime dateTime;
            // An unparsable reference, or one equal to DateTime.MinValue, leaves timeReference at
            // its default, which the next check turns into Binding.DoNothing so the target keeps
            // its current value.
            result = DateTime.TryParse(values[1].ToString(), out dateTime);
            if (result)
            {
                timeReference = dateTime;
            }

            // if the timereference is not available return doNothing value
            if (timeReference.Equals(default(DateTime)))
            {
                    return System.Windows.Data.Binding.DoNothing;
            }

            var result2 = timeReference.Add(milliseconds);

            object val;
            if (parameter != null)
            {
                var format = System.Convert.ToString(parameter);
                if (!string.IsNullOrEmpty(format))
                {
                    // A parameter like HH:mm becomes the composite format {0:HH:mm}; an empty
                    // parameter, or a format that throws, falls back to the culture's default
                    // text.
                    formatter = "{0:" + format + "}";    
                }

                try
                {
                    val = string.IsNullOrEmpty(formatter) ? result2.ToString(culture) : string.Format(culture, formatter, result2);
                }
                catch (Exception)
                {
                    val = result2.ToString(culture);
                }
            }
            else
            {
                return result2.ToString(culture);
            }

            return val;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}

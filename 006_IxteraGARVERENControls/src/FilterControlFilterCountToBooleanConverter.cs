/*
 * Turns a count into a flag: text that parses as an integer above zero gives true, zero or
 * negatives give false, and any other value, null included, passes through unchanged. ConvertBack
 * returns DependencyProperty.UnsetValue, so nothing is written back to the source.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Converter class to check whether the number of filters has reached a specific number
    /// </summary>
    public class FilterControlFilterCountToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var currentValue = 0;
            if (value != null && int.TryParse(value.ToString(), out currentValue))
            {
                if (currentValue > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}

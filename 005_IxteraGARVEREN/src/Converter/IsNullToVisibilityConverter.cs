/*
 * Value converter that maps a null value to Null and any other value to NotNull; converting back
 * is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Converter
{
    public class IsNullToVisibilityConverter : IValueConverter
    {
        public IsNullToVisibilityConverter()
        {
            // By default null becomes Collapsed and non-null becomes Visible. Both can be changed
            // in XAML, for example Null=Hidden to keep the element's layout space.
            Null = Visibility.Collapsed;
            NotNull = Visibility.Visible;
        }

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                return NotNull;
            }
            return Null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // UnsetValue tells the binding engine that no value is produced, so a two-way binding
            // leaves its source unchanged.
            return DependencyProperty.UnsetValue;
        }

        #endregion

        public Visibility NotNull { get; set; }
        public Visibility Null { get; set; }
    }
}

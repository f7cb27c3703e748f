/*
 * Value converter base that maps a null value to Null and any other value to NotNull; converting
 * back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Converter
{
    public abstract class NullConverter<T> : IValueConverter
    {
        public T Null { get; set; }

        public T NotNull { get; set; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? this.Null : this.NotNull;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}

/*
 * WPF value converters and markup-extension bases for bindings. AddDoubleConverter adds its
 * parameter on Convert and subtracts it on ConvertBack, so a round trip returns the original
 * number. ConverterExtensionBase and MultiConverterExtensionBase return themselves from
 * ProvideValue, so derived converters can be written inline in XAML without a resource. Their
 * virtual Convert methods return null unless overridden. BooleanConverter<T> maps a bool onto one
 * of two configurable values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Markup;

namespace Ixtera.GARVEREN.Converter
{
    public class AddDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double val, par;
            GetValues(value, parameter, culture, out val, out par);

            return val + par;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double val, par;
            GetValues(value, parameter, culture, out val, out par);

            return val - par;
        }

        private static void GetValues(object value, object parameter, System.Globalization.CultureInfo culture, out double val, out double par)
        {
            // XAML parameters usually arrive as strings, which are IConvertible and are parsed
            // with the binding culture. Example: value 10 with parameter "2.5" gives 12.5, and
            // ConvertBack of 12.5 gives 10.
            var convertibleVal = value as IConvertible;
            var convertiblePar = parameter as IConvertible;

            if (convertibleVal == null)
                throw new InvalidCastException("value must be IConvertible");

            val = convertibleVal.ToDouble(culture);
            // A missing parameter, or one that is not IConvertible, counts as 0.
            par = convertiblePar?.ToDouble(culture) ?? 0D;
        }
    }

    public abstract class BooleanConverter<T> : ConverterExtensionBase
    {
        public T False { get; set; }

        public T True { get; set; }

        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything other than a boxed true, including null, maps to False.
            return value is bool && (bool)value ? True : False;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns true only when the value is a T equal to True under the default comparer.
            // Every other value, including False, gives false.
            return value is T && EqualityComparer<T>.Default.Equals((T)value, True);
        }
    }

    public class ConverterExtensionBase : MarkupExtension, IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The instance XAML created is itself the converter, so each markup usage gets its own
            // object.
            return this;
        }
    }

    public class MultiConverterExtensionBase : MarkupExtension, System.Windows.Data.IMultiValueConverter
    {
        public virtual object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns a one-element array holding null.
            return new object[1];
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}

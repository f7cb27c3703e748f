/*
 * Compares two numbers as doubles for WPF bindings and returns a boolean. The multi-value form
 * compares two bound values and lets the converter parameter replace ComparisonType for that call,
 * while the single-value form compares the bound value against the parameter. Both convert through
 * IConvertible with the binding culture and share Compare. ProvideValue returns the instance
 * itself, so it can be written directly as a XAML markup extension with ComparisonType set in
 * markup. Converting back is not supported.
 */
namespace Ixtera.GARVEREN.Converter
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    public class DoubleComparisonToBooleanConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        public ComparisonType ComparisonType { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly two values are required; values[0] is the left operand, so GreaterThan means
            // values[0] > values[1].
            if (values.Length != 2)
            {
                throw new ArgumentOutOfRangeException("values", "You must provide exactly 2 values!");
            }

            // UnsetValue appears while a binding has not produced a value yet; DoNothing keeps the
            // target's current value instead of failing on the cast below.
            if (values.Any(it => it == DependencyProperty.UnsetValue))
            {
                return Binding.DoNothing;
            }

            var value1 = values[0] as IConvertible;
            var value2 = values[1] as IConvertible;

            if (value1 == null || value2 == null)
            {
                throw new InvalidCastException("value must be IConvertible");
            }

            // The parameter overrides ComparisonType for this call only: a ComparisonType value,
            // an enum name such as "GreaterThan" (a name that fails to parse keeps
            // ComparisonType), or an int taken as the enum's numeric value; an int outside the
            // defined members makes Compare throw. A parameter of any other type is ignored.
            var comparisonType = ComparisonType;
            if (parameter != null)
            {
                if (parameter is ComparisonType)
                {
                    comparisonType = (ComparisonType)parameter;
                }

                if (parameter is string)
                {
                    if (!Enum.TryParse((string)parameter, out comparisonType))
                    {
                        comparisonType = ComparisonType;
                    }
                }
                else if (parameter is int)
                {
                    comparisonType = (ComparisonType)Enum.ToObject(typeof(ComparisonType), (int)parameter);
                }
            }

            return Compare(value1.ToDouble(culture), value2.ToDouble(culture), comparisonType);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = value as IConvertible;
            if (val == null)
            {
                throw new InvalidCastException("value must be IConvertible");
            }

            // A missing or non-convertible parameter compares against 0.0, so value 5 with
            // GreaterThan gives true.
            var par = parameter as IConvertible;
            var par1 = 0.0;

            if (par != null)
            {
                par1 = par.ToDouble(culture);
            }

            var val1 = val.ToDouble(culture);

            return Compare(val1, par1, ComparisonType);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When implemented in a derived class, returns a class instance that serves as the value of this markup extension.
        /// </summary>
        /// <returns>
        /// The value that is set on the property where the <see cref="T:System.Windows.Markup.MarkupExtension"/> is applied.
        /// </returns>
        /// <param name="serviceProvider">A service provider helper that can provide services for the markup extension.</param>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        private static bool Compare(double d0, double d1, ComparisonType type)
        {
            switch (type)
            {
                case ComparisonType.GreaterThan:
                    return d0 > d1;
                case ComparisonType.SmallerThan:
                    return d0 < d1;
                case ComparisonType.GreaterThanOrEqual:
                    return d0 >= d1;
                case ComparisonType.SmallerThanOrEqual:
                    return d0 <= d1;
                // Equality means a difference below double.Epsilon, the smallest positive double,
                // so 0.1 + 0.2 against 0.3 is not equal.
                case ComparisonType.Equal:
                    return Math.Abs(d0 - d1) < double.Epsilon;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

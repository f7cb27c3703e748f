namespace Ixtera.GARVEREN.Converter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Converter which is able to transform multiple values to a thickness and back.
    /// 4 values: left, top, right, bottom
    /// </summary>
    public class ThicknessMultiConverter : MultiConverterExtensionBase
    {
        /// <summary>
        /// Converts multiple values to a thickness.
        /// </summary>
        /// <param name="values">The values left, top, right and bottom.</param>
        /// <param name="targetType">Type of the target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>A thickness.</returns>
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var left = GetValue(values, 0, culture);
            var top = GetValue(values, 1, culture);
            var right = GetValue(values, 2, culture);
            var bottom = GetValue(values, 3, culture);

            return new Thickness(left, top, right, bottom);
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            var res = new List<object>();
            if (value is Thickness)
            {
                var th = (Thickness)value;
                if (targetTypes.Length != 0)
                {
                    res.Add(th.Left);
                }

                if (targetTypes.Length > 1)
                {
                    res.Add(th.Top);
                }

                if (targetTypes.Length > 2)
                {
                    res.Add(th.Right);
                }

                if (targetTypes.Length > 3)
                {
                    res.Add(th.Bottom);
                }
            }

            return res.ToArray();
        }

        /// <summary>
        /// Gets a double value from values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="index">The index.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The value as double or 0.0 if the value does not exist.</returns>
        private double GetValue(object[] values, int index, CultureInfo culture)
        {
            if (values.Length > index)
            {
                var val = values[index] as IConvertible;
                if (val != null)
                {
                    return val.ToDouble(culture);
                }
            }

            return 0.0;
        }
    }
}

/*
 * Performs arithmetic on bound values as doubles for WPF bindings, with the operation taken from
 * Operation or, per call, from the converter parameter. Every entry point runs GetValues to turn
 * values and parameter into doubles and settle the operation, then folds them left to right with
 * GetAggregationFunc, or with GetReverseAggregationFunc in ConvertBack to undo a single-value
 * conversion. A missing parameter falls back to the operation's identity value, so the bound value
 * passes through unchanged.
 */
namespace Ixtera.GARVEREN.Converter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    public class CalculateDoubleConverter : IValueConverter, IMultiValueConverter
    {
        public CalcOperation Operation { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double[] val;
            double par;
            var op = Operation;
            // op is a local copy, so a parameter naming an operation changes only this call, not
            // the Operation property.
            GetValues(values, parameter, culture, out val, out par, ref op);
			
            // The parameter is appended as the last operand, e.g. Subtraction over values 10 and 3
            // with parameter "2" gives (10 - 3) - 2 = 5; since arr always holds at least the
            // parameter, the unseeded Aggregate never runs on an empty sequence.
            var arr = new double[val.Length + 1];
            val.CopyTo(arr, 0);
            arr[val.Length] = par;

            var result = arr.Aggregate(GetAggregationFunc(op));

            return result;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double[] val;
            double par;
            var op = Operation;

            var text = parameter as string;
            // Convert the parameter to a double value if possible
            if (text != null && double.TryParse(text, NumberStyles.AllowLeadingSign, culture, out par))
            {
                // Passing the number as a second value with no parameter gives val = [value, par],
                // e.g. Division with value 10 and "4" yields 10 / 4 = 2.5.
                GetValues(new[] { value, par }, null, culture, out val, out par, ref op);
                var result1 = val.Aggregate(GetAggregationFunc(op));
                return result1;
            }

            GetValues(new[] { value }, parameter, culture, out val, out par, ref op);
            return GetAggregationFunc(op).Invoke(val[0], par);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double[] val;
            double par;
            var op = Operation;

            var text = parameter as string;
            // Convert the parameter to a double value if possible
            if (text != null && double.TryParse(text, NumberStyles.AllowLeadingSign, culture, out par))
            {
                // The reverse functions undo Convert: with Multiplication and "4", a target value
                // of 20 becomes 20 / 4 = 5, the source that Convert turned into 20.
                GetValues(new[] { value, par }, null, culture, out val, out par, ref op);
                var result1 = val.Aggregate(GetReverseAggregationFunc(op));
                return result1;
            }

            GetValues(new[] { value }, parameter, culture, out val, out par, ref op);
            return GetReverseAggregationFunc(op).Invoke(val[0], par);
        }

        private static Func<double, double, double> GetAggregationFunc(CalcOperation operation)
        {
            switch (operation)
            {
                case CalcOperation.Multiplication:
                    return (d, d1) => d * d1;
                case CalcOperation.Addition:
                    return (d, d1) => d + d1;
                case CalcOperation.Subtraction:
                    return (d, d1) => d - d1;
                case CalcOperation.Division:
                    return (d, d1) => d / d1;
                default:
                    throw new ArgumentOutOfRangeException("operation");
            }
        }

        /// <summary>
        /// Identity operands for when the parameter supplies no number, so x * 1, x / 1, x + 0 and
        /// x - 0 all leave x unchanged.
        /// </summary>
        private static double GetDefaultParameter(CalcOperation operation)
        {
            switch (operation)
            {
                case CalcOperation.Multiplication:
                case CalcOperation.Division:
                    return 1.0;
                case CalcOperation.Addition:
                case CalcOperation.Subtraction:
                    return 0.0;
                default:
                    throw new ArgumentOutOfRangeException("operation");
            }
        }

        private static Func<double, double, double> GetReverseAggregationFunc(CalcOperation operation)
        {
            switch (operation)
            {
                case CalcOperation.Multiplication:
                    return (d, d1) => d / d1;
                case CalcOperation.Addition:
                    return (d, d1) => d - d1;
                case CalcOperation.Subtraction:
                    return (d, d1) => d + d1;
                case CalcOperation.Division:
                    return (d, d1) => d * d1;
                default:
                    throw new ArgumentOutOfRangeException("operation");
            }
        }

        private static void GetValues(object[] values, object parameter, CultureInfo culture, out double[] val, out double par, ref CalcOperation operation)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            val = new double[values.Length];

            // convert values to double
            for (var i = 0; i < values.Length; i++)
            {
                // Values that are not IConvertible, including null, count as 1.0.
                var conv = values[i] as IConvertible;
                if (conv != null)
                {
                    val[i] = conv.ToDouble(culture);
                }
                else
                {
                    val[i] = 1.0;
                }
            }

            CalcOperation parsedOperation;
            if (parameter is CalcOperation)
            {
                operation = (CalcOperation)parameter;
                par = GetDefaultParameter(operation);
            }
            else if (parameter is string
                && !double.TryParse((string)parameter, NumberStyles.Float | NumberStyles.AllowThousands, culture, out par)
                && Enum.TryParse((string)parameter, true, out parsedOperation))
            {
                operation = parsedOperation;
                par = GetDefaultParameter(operation);
            }
            else
            {
                var conv = parameter as IConvertible;
                par = conv == null ? GetDefaultParameter(operation) : conv.ToDouble(culture);
            }
        }
    }

	/// <summary>
	/// <see cref="IValueConverter" /> that multiplies a value with another values.
	/// The value as well as the other values must be convertible to a double value.
	/// </summary>
	[Obsolete("Use CalculateDoubleConverter")]
	public class MultiplyDoubleConverter : CalculateDoubleConverter
	{
		/// <summary>
		/// Presets Multiplication; an operation passed as the parameter still overrides it per
		/// call.
		/// </summary>
		public MultiplyDoubleConverter()
		{
		    Operation = CalcOperation.Multiplication;
		}
	}
}

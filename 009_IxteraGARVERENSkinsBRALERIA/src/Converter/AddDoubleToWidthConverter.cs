/*
 * Shifts a double binding value by the number given as the converter parameter: Convert adds it
 * and ConvertBack subtracts it.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class AddDoubleToWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dbl = 0.0;
            // The parameter is parsed with invariant culture; a null or unparsable parameter
            // leaves dbl at 0. Example: value 120 with parameter "15.5" gives 135.5.
            double.TryParse(System.Convert.ToString(parameter, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dbl);

            return (double)value + dbl;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dbl = 0.0;
            double.TryParse(System.Convert.ToString(parameter, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dbl);

            return (double)value - dbl;
        }
    }
}

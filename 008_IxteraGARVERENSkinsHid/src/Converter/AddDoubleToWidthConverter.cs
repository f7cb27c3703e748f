/*
 * Adds a numeric converter parameter to a double binding value, and subtracts it again in
 * ConvertBack. The parameter is read with invariant culture; if it does not parse, result stays 0
 * and the value passes through unchanged. For example, a width of 100 with parameter "-20" gives
 * 80.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Skins.Hid.Converter {
    public class AddDoubleToWidthConverter : IValueConverter {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {
            double result = 0;

            double.TryParse(System.Convert.ToString(parameter, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

            return (double)value + result;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            double result = 0;

            double.TryParse(System.Convert.ToString(parameter, CultureInfo.InvariantCulture), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result);

            return (double)value - result;
        }
    }
}

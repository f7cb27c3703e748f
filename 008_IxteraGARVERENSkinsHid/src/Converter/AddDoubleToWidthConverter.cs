using System;
using System.Globalization;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Skins.Hid.Converter {
    public class AddDoubleToWidthConverter : IValueConverter {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {
            double result = 0;

            double.TryParse(parameter.ToString(), out result);

            return (double)value + result;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            double result = 0;

            double.TryParse(parameter.ToString(), out result);

            return (double)value - result;
        }
    }
}

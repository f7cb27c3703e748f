/*
 * Combines two bound values into one formatted date. The first value is a millisecond offset, the
 * second is the base date, and the result is the base plus the offset. ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Skins.Hid.Converter {
    public class DoubleToDateTimeConverter : IMultiValueConverter {
        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture ) {
            if ( values == null || values.Count() != 2 ) {
                return null;
            }

            var result = string.Empty;

            var date = default(DateTime);
            var offset = default(TimeSpan);

            // The offset is parsed with the current culture. Unparsable, infinite or NaN input
            // leaves the offset at zero, while "1500" adds 1.5 seconds.
            var parsed = double.TryParse( values[ 0 ].ToString(), out var value );

            if ( parsed && !Double.IsInfinity( value ) && !Double.IsNaN( value ) ) {
                offset = TimeSpan.FromMilliseconds( value );
            }

            parsed = DateTime.TryParse( values[ 1 ].ToString(), out var dateTime );

            if ( parsed ) {
                date = dateTime;
            }

            // A base date that fails to parse leaves date at its default, so the binding target
            // keeps its current value.
            if ( date == default(DateTime) ) {
                return Binding.DoNothing;
            }

            var computedDate = date.Add( offset );

            if ( parameter != null ) {
                var param = System.Convert.ToString( parameter );

                if ( !string.IsNullOrEmpty( param ) ) {
                    // A parameter such as "HH:mm" becomes the composite format "{0:HH:mm}". If the
                    // format is invalid, String.Format throws and the catch falls back to the
                    // culture's default text.
                    result = "{0:" + param + "}";
                }

                try {
                    return string.IsNullOrEmpty( result ) ? computedDate.ToString( culture ) : String.Format( culture, result, computedDate );
                } catch ( Exception ) {
                    return computedDate.ToString( culture );
                }
            }

            return computedDate.ToString( culture );
        }

        public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture ) {
            return null;
        }
    }
}

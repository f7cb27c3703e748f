/*
 * Turns a millisecond count into TimeSpan text. On the way back, it reads hours or a TimeSpan
 * string and returns milliseconds.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Skins.Hid.Converter {
    public class DoubleToTimeSpanConverter : IValueConverter {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {
            if ( value != null ) {
                var parsed = double.TryParse( value.ToString(), out double dblValue );

                if ( parsed ) {
                    // Infinity and NaN, like unparsable text further down, yield a zero TimeSpan
                    // object instead of a string.
                    if ( Double.IsInfinity( dblValue ) || Double.IsNaN( dblValue ) ) {
                        return new TimeSpan();
                    }
                    var result = TimeSpan.FromMilliseconds( dblValue );

                    if ( parameter != null ) {
                        var param = System.Convert.ToString( parameter );

                        if ( string.IsNullOrEmpty( param ) ) {
                            return result.ToString();
                        }

                        // TotalHours gives fractional hours with up to four decimals: 5400000 ms
                        // gives 1.5, written with the culture's decimal separator.
                        if( param == "TotalHours" ) { 
                            return string.Format(culture, "{0:0.####}", result.TotalHours);
                        }

                        // Any other parameter is used as a TimeSpan custom format, such as hh\:mm.
                        // A bad format falls back to the default text.
                        var for_ToString = "{0:" + param + "}";

                        try {
                            return string.Format( culture, for_ToString, result );
                        } catch ( Exception ) {
                            return result.ToString();
                        }
                    }

                    return result.ToString();
                }
                return new TimeSpan();
            }
            return null;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            if ( value != null ) {
                var input = value.ToString();

                // The order of checks matters. With a TotalHours parameter, the input is read as
                // hours in the binding culture. Otherwise a plain number is still taken as hours
                // in the current culture, so "2" gives 7200000. Only after that is the input tried
                // as a TimeSpan, so "01:30:00" gives 5400000. Anything else gives 0.
                if ( string.Equals( System.Convert.ToString( parameter ), "TotalHours" )
                    && double.TryParse( input, NumberStyles.Float | NumberStyles.AllowThousands, culture, out var hours ) ) {
                    return TimeSpan.FromHours( hours ).TotalMilliseconds;
                }

                if ( double.TryParse( input, out var dblValue ) ) {
                    return TimeSpan.FromHours(dblValue).TotalMilliseconds;
                }

                if( TimeSpan.TryParse(input, culture, out var timeSpanValue ) ) {
                    return timeSpanValue.TotalMilliseconds;
                }

                return 0;
            }
            return null;
        }
    }
}

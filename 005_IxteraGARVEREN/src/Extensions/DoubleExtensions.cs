/*
 * Compares doubles with a fixed absolute tolerance: two values closer than Epsilon count as close.
 * The strict comparisons exclude close values, and the "or close" comparisons include them.
 */
namespace Ixtera.GARVEREN.Extensions
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// The tolerance is absolute, not scaled to the values. For example, 1.0 and 1.000001
        /// differ by 1E-06 and count as close, as do 1E-07 and 9E-07.
        /// </summary>
        private const double Epsilon = 1.53E-06;

        public static bool GreaterThan(this double value1, double value2)
        {
            return (value1 > value2) && !IsClose(value1, value2);
        }

        public static bool GreaterThanOrClose(this double value1, double value2)
        {
            // !(value1 <= value2) is also true when either value is NaN, so NaN makes this method
            // return true.
            return !(value1 <= value2) || IsClose(value1, value2);
        }

        public static bool IsClose(this double value1, double value2)
        {
            double delta = value1 - value2;
            // Both bounds are strict, so a difference of exactly Epsilon is not close, and a NaN
            // difference fails both tests.
            return ((delta < Epsilon) && (delta > -Epsilon));
        }

        public static bool IsFinite(this double value)
        {
            return !(double.IsNaN(value) || double.IsInfinity(value));
        }

        public static bool LessThan(this double value1, double value2)
        {
            return (value1 < value2) && !IsClose(value1, value2);
        }

        public static bool LessThanOrClose(this double value1, double value2)
        {
            return !(value1 >= value2) || IsClose(value1, value2);
        }
    }
}

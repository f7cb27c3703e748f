using System;

namespace Ixtera.GARVEREN.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Rounds time to the defined number of decimals. (does not work for negative dates due to possible precision errors)
        /// </summary>
        /// <param name="value">This DateTime</param>
        /// <param name="decimals">Number of decimals</param>
        /// <returns>The rounded DateTime</returns>
        public static DateTime RoundToPrecision(this DateTime value, int decimals)
        {
            return RoundToTicks(value, (long)(10000000 / Math.Pow(10, decimals)));
        }

        /// <summary>
        /// Rounds time to the next time.Ticks multiple of the given precision value.
        /// (does not work for negative dates due to possible precision errors)
        /// </summary>
        /// <param name="value">This DateTime</param>
        /// <param name="precision">Precision ticks</param>
        /// <returns>The rounded DateTime</returns>
        /// <exception cref="ArgumentOutOfRangeException">Precision must be a value greater than 0</exception>
        public static DateTime RoundToTicks(this DateTime value, long precision)
        {
            if (precision <= 0)
            {
                throw new ArgumentOutOfRangeException("precision", "precisions must be greater than 0.");
            }

            return new DateTime((long)Math.Round((decimal)value.Ticks / precision, 0, MidpointRounding.AwayFromZero) * precision, value.Kind);
        }
    }
}

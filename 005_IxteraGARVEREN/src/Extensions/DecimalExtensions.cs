using System;
using System.Linq;
using System.Threading;

namespace Ixtera.GARVEREN.Extensions
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Defines a value uniquely by a nondecimal number and the power of 10 that must be applied to this number to get
        /// the actual value.
        /// </summary>
        /// <param name="value">
        /// The actual value.
        /// </param>
        /// <param name="numberOfDecimalPlaces">
        /// The number of actual decimal places allowed for this value.
        /// </param>
        /// <param name="midpointRounding">
        /// The midpoint rounding to apply.
        /// </param>
        /// <returns>
        /// The normalized amount of <paramref name="value"/> with as specified by <paramref name="numberOfDecimalPlaces"/>.
        /// </returns>
        /// <remarks>
        /// Based on http://bytes.com/topic/c-sharp/answers/501908-defining-decimal-digits-unique-way, necessary to avoid exceptions on comparison using decimal.equals().
        /// </remarks>
        public static decimal Normalize(this decimal value, Int16 numberOfDecimalPlaces = 0, MidpointRounding? midpointRounding = null)
        {
            // 1. Optional round with specified MidpointRounding
            // 2. divide by one written with 28 decimal places
            // 3. loop to create a normalized number which can be displayed with numberOfDecimalPlaces as specified

            if (midpointRounding.HasValue)
            {
                value = Math.Round(value, numberOfDecimalPlaces, midpointRounding.GetValueOrDefault());
            }

            value = value / new Decimal(unchecked((int)0x10000000), unchecked((int)0x3E250261), unchecked((int)0x204FCE5E), false, 28);

            if (numberOfDecimalPlaces <= 0) return value;

            decimal divLet = Decimal.Zero;
            decimal divBy = Decimal.One;

            if (value == Decimal.Zero)
            {
                value = Decimal.One;
                divLet = Decimal.One;
            }

            while (value.CountDecimalPlaces() < numberOfDecimalPlaces)
            {
                value = value / new Decimal(10);
                divBy = divBy * new Decimal(10);
            }

            return divBy * (value - (divLet / divBy));
        }

        /// <summary>
        /// Counts the decimal places.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        internal static int CountDecimalPlaces(this decimal value)
        {
            int numberOfDecimalPlaces = 0;

            value = Math.Abs(value);

            while (Math.Round(value) != value)
            {
                value *= 10;
                numberOfDecimalPlaces++;
            }

            return numberOfDecimalPlaces;
        }

        /// <summary>
        /// Counts the decimal places including trailing zeroes.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        internal static int CountDecimalPlacesIncludingTrailingZeroes(this decimal value)
        {
            return value.ToString().SkipWhile(c => !c.Equals((Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator)))).Skip(1).Count();
        }
    }
}

/*
 * Drives the time picker's internal format provider and time validator through reflection. One
 * provider is created per test instance with its non-public constructor. It is used as an
 * ICustomFormatter for Format and through its non-public TryParseExact method. The validator's
 * static Validate method is invoked with an argument array whose second slot receives the clamped
 * value. The helpers read back out slots and unwrap reflection exceptions, so each test asserts on
 * plain values and on the exception types the code raises.
 */
using System;
using System.Globalization;
using System.Reflection;
using Ixtera.GARVEREN.Controls;
using Xunit;

namespace Ixtera.Tests.Controls
{
    /// <summary>
    /// The time picker's text: formatting and parsing with total hours, and the clamp to one day. The classes are
    /// internal and are reached by reflection: Mono cannot read the controls assembly's InternalsVisibleTo next to
    /// its WPF ThemeInfo attribute (PresentationFramework does not load under Mono).
    /// </summary>
    public class TimePickerTests
    {
        // The picker's default format (TimePickerComboBox.TimeSpanFormat).
        private const string PickerFormat = @"HH\:mm\:ss";

        private static readonly Assembly Controls = typeof(FilterFavorite).Assembly;

        /// <summary>
        /// The true argument allows the non-public constructor to be used.
        /// </summary>
        private readonly object provider = Activator.CreateInstance(
            Controls.GetType("Ixtera.GARVEREN.Controls.TimerPickerComboBox.Internals.TotalHoursTimeSpanFormatProvider"), true);

        [Fact]
        public void FormatShowsTotalHoursAndOnlyTheNeededFractionsOfATimeSpan()
        {
            // One day and two hours print as 26 hours instead of wrapping round to 02.
            Assert.Equal("26:05:07", Format(PickerFormat, new TimeSpan(1, 2, 5, 7)));
            // A zero millisecond part drops the fraction and its separator altogether.
            Assert.Equal("01:02:03", Format(@"HH\:mm\:ss\.fff", new TimeSpan(0, 1, 2, 3)));
            // 500 milliseconds print as .5, with the trailing zeros trimmed.
            Assert.Equal("01:02:03.5", Format(@"HH\:mm\:ss\.fff", new TimeSpan(0, 1, 2, 3, 500)));
            // Any value that isn't a TimeSpan is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => ((ICustomFormatter)provider).Format(PickerFormat, 42, null));
        }

        [Fact]
        public void ParseTakesLeadingHoursBeyondOneDayAndFailsOnBadInput()
        {
            // The hour part may go past 23: 26 hours parse as one day and two hours.
            Assert.True(TryParse("26:05:07", PickerFormat, out var result));
            Assert.Equal(new TimeSpan(1, 2, 5, 7), result);
            Assert.False(TryParse("12:xx:07", PickerFormat, out result));
            // A failed parse still leaves a zero TimeSpan in the out slot.
            Assert.Equal(TimeSpan.Zero, result);
            // A format with minutes before hours throws instead of returning false, unlike bad
            // input text.
            Assert.Throws<FormatException>(() => TryParse("05:26", @"mm\:HH", out _));
        }

        [Fact]
        public void ParseReadsNegativeHoursFractionsAndStandardHourFormats()
        {
            // A leading minus makes the whole span negative.
            Assert.True(TryParse("-00:30:00", PickerFormat, out var negative));
            Assert.Equal(TimeSpan.FromMinutes(-30), negative);
            // The fraction .55 is read as 550 milliseconds, a share of a second and not a count of
            // milliseconds.
            Assert.True(TryParse("01:02:03.55", @"HH\:mm\:ss\.fff", out var fraction));
            Assert.Equal(new TimeSpan(0, 1, 2, 3, 550), fraction);
            // The standard lowercase hh specifier is read as well.
            Assert.True(TryParse("05:26", @"hh\:mm", out var standard));
            Assert.Equal(new TimeSpan(5, 26, 0), standard);
        }

        [Fact]
        public void ValidatorClampsToItsBoundsAndTellsWhenItDid()
        {
            var max = new TimeSpan(0, 23, 59, 59);

            // Thirty hours is above the upper bound, so the result is the maximum and the call
            // returns true.
            Assert.True(Validate(TimeSpan.FromHours(30), max, out var clampedHigh));
            Assert.Equal(max, clampedHigh);
            // Below the lower bound of zero, the result becomes zero.
            Assert.True(Validate(TimeSpan.FromMinutes(-5), max, out var clampedLow));
            Assert.Equal(TimeSpan.Zero, clampedLow);
            // A value inside the bounds comes back unchanged, and the call returns false.
            Assert.False(Validate(TimeSpan.FromHours(8), max, out var kept));
            Assert.Equal(TimeSpan.FromHours(8), kept);
        }

        private static bool Validate(TimeSpan input, TimeSpan max, out TimeSpan result)
        {
            // The slots are the input, the out result, the minimum and the maximum; the null holds
            // the out slot's place.
            var args = new object[] { input, null, (TimeSpan?)TimeSpan.Zero, (TimeSpan?)max };
            var outOfBounds = (bool)Controls.GetType("Ixtera.GARVEREN.Controls.TimerPickerComboBox.Internals.TimeSpanValidator")
                                            .GetMethod("Validate", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);
            // Invoke has written the out parameter back into the array.
            result = (TimeSpan)args[1];
            return outOfBounds;
        }

        private string Format(string format, TimeSpan value)
        {
            return ((ICustomFormatter)provider).Format(format, value, null);
        }

        private bool TryParse(string input, string format, out TimeSpan result)
        {
            // Slot 3 receives the parsed TimeSpan; slot 2 is passed as null.
            var args = new object[] { input, format, null, null };
            try
            {
                var parsed = (bool)provider.GetType().GetMethod("TryParseExact", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(provider, args);
                result = (TimeSpan)args[3];
                return parsed;
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets tests assert on FormatException itself
                // instead of on the reflection wrapper.
                throw e.InnerException;
            }
        }
    }
}

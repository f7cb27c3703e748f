/*
 * Clamps a TimeSpan into optional lower and upper bounds, and returns true only when the input
 * fell outside them.
 */
namespace Ixtera.GARVEREN.Controls.TimerPickerComboBox.Internals
{
    using System;

    internal class TimeSpanValidator
    {
        internal static bool Validate(TimeSpan input, out TimeSpan result, TimeSpan? minValue = null, TimeSpan? maxValue = null)
        {
            var outOfBoundaries = false;
            result = input;

            // A null bound is skipped; for example, input 00:05 with minimum 00:10 gives result
            // 00:10 and returns true.
            if (minValue.HasValue && input < minValue.Value)
            {
                outOfBoundaries = true;
                result = minValue.Value;
            }

            if (maxValue.HasValue && input > maxValue.Value)
            {
                outOfBoundaries = true;
                result = maxValue.Value;
            }

            return outOfBoundaries;
        }
    }
}

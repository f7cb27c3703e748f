/*
 * Turns a Color or Brush value into a single Color for bindings. A solid brush yields its own
 * color, and a gradient yields the color of its first stop. Any other input yields UnsetValue.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    using Ixtera.GARVEREN.Converter;

    /// <summary>
    /// A converter which converts a brush to a System.Windows.Media.Color
    /// </summary>
    public class BrushToColorConverter : ConverterExtensionBase
    {
        /// <inheritdoc />
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Color)
            {
                return value;
            }

            var brush = value as Brush;
            if (brush == null)
            {
                // UnsetValue makes the binding fall back to its FallbackValue or the property
                // default instead of failing.
                return DependencyProperty.UnsetValue;
            }

            var solidColorBrush = brush as SolidColorBrush;
            if (solidColorBrush != null)
            {
                return solidColorBrush.Color;
            }

            var gradientBrush = brush as GradientBrush;
            // The first stop is taken in collection order, not by lowest offset, and a gradient
            // with no stops falls through to UnsetValue.
            if (gradientBrush != null && gradientBrush.GradientStops.Any())
            {
                return gradientBrush.GradientStops.First().Color;
            }

            return DependencyProperty.UnsetValue;
        }
    }
}

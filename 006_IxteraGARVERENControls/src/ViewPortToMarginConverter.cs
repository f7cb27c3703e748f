/*
 * Turns a number into a Thickness applied on the sides flagged in Directions. The multi-value
 * Convert compares values[0] against values[1] minus MaxValue and, when it is past that point,
 * passes the excess through the single-value Convert. That method clamps the number to the range 0
 * to MaxValue before building the margin. The single-value ConvertBack reads one side back out of
 * a Thickness.
 */
namespace Ixtera.GARVEREN.Controls
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;
	[Obsolete("This is a highly specialized converter that was used in column header but isn't needed anymore and wasn't used for a long time as IsLastVisibleColumn is always false.")]
	public class ViewPortToMarginConverter : IValueConverter, IMultiValueConverter
	{
		/// <summary>
		///   Initializes a new instance of the <see cref="ViewPortToMarginConverter" /> class using a single value converter that
		///   won't allow the value to exceed a specific maximum. Directions is <see cref="MarginDirections.Right" />.
		/// </summary>
		public ViewPortToMarginConverter()
		{
			// NaN disables the upper clamp in the single-value Convert, but in the multi-value
			// Convert any comparison with NaN is false, so that path returns a zero Thickness
			// until MaxValue is set.
			this.MaxValue = double.NaN;
			this.Directions = MarginDirections.Right;
		}
		/// <summary>
		///   Gets or sets the margin directions to apply for. (0 -&gt; 1=Top; 1 -&gt; 2=Bottom; 2 -&gt; 4=Left; 3 -&gt; 8=Right)
		/// </summary>
		/// <value>The margin directions to apply for.</value>
		public MarginDirections Directions { get; set; }
		public double MaxValue { get; set; }
		public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
		{
			var viewPortWidth = values[0] as IConvertible;
			var viewPort = values[1] as IConvertible;
			if (viewPortWidth != null && viewPort != null)
			{
				var value = viewPortWidth.ToDouble(culture);
				var maxValue = viewPort.ToDouble(culture);
				// With MaxValue 20 and values 440 and 450, 440 > 430, so 440 - 450 + 20 = 10 is
				// converted; with 500 the excess of 70 is clamped to 20.
				if (value > maxValue - this.MaxValue)
				{
					return this.Convert(value - maxValue + this.MaxValue, targetType, parameter, culture);
				}
			}
			return new Thickness(0);
		}
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			var convertible = value as IConvertible;
			if (convertible == null)
			{
				throw new System.ArgumentException(string.Format("Cannot convert '{0}'", value == null ? "null" : value.GetType().FullName));
			}
			var result = convertible.ToDouble(culture);
			if (!double.IsNaN(this.MaxValue)
				&& result > this.MaxValue)
			{
				result = this.MaxValue;
			}
			// Negative input, including a negative MaxValue, ends up as a zero margin.
			if (result < 0)
			{
				result = 0;
			}
			var top = 0.0;
			var right = 0.0;
			var bottom = 0.0;
			var left = 0.0;
			// Every flagged side gets the same value, so All sets all four sides alike.
			if (this.Directions.HasFlag(MarginDirections.Bottom))
			{
				bottom = result;
			}
			if (this.Directions.HasFlag(MarginDirections.Left))
			{
				left = result;
			}
			if (this.Directions.HasFlag(MarginDirections.Right))
			{
				right = result;
			}
			if (this.Directions.HasFlag(MarginDirections.Top))
			{
				top = result;
			}
			return new Thickness(left, top, right, bottom);
		}
		public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
		public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is Thickness))
			{
				throw new System.ArgumentException("Can only convert back from Thickness");
			}
			var margin = (Thickness)value;
			// Sides are checked in the order Bottom, Left, Top, then Right, and the first flagged
			// one wins; Horizontal therefore returns Left.
			if (this.Directions.HasFlag(MarginDirections.Bottom))
			{
				return margin.Bottom;
			}
			if (this.Directions.HasFlag(MarginDirections.Left))
			{
				return margin.Left;
			}
			if (this.Directions.HasFlag(MarginDirections.Top))
			{
				return margin.Top;
			}
			return margin.Right;
		}
		/// <summary>
		///   Directions in which the margin should be applied.
		/// </summary>
		[System.Flags]
		public enum MarginDirections
		{
			/// <summary>
			/// Each member is a distinct bit, so the combined members below are bitwise ORs that
			/// HasFlag can test.
			/// </summary>
			Top = 1 << 0,
			Bottom = 1 << 1,
			Left = 1 << 2,
			Right = 1 << 3,
			All = Top | Bottom | Left | Right,
			Horizontal = Left | Right,
			Vertical = Top | Bottom,
		}
	}
}

/*
 * Stand-in for the Infragistics XamDataChart series and axes (Infragistics.Controls.Charts), which
 * no registry serves here. Only what 009 (Skins.BRALERIA Infrastructure) calls: the series' X and
 * Y axes, the category axis' items, the numeric and date-time axes' actual range, and the
 * GetScaledValue/GetUnscaledValue pair that maps an axis value to a pixel of the chart and back.
 * As in the chart, windowRect is the zoom window in unit coordinates (0..1 over the whole axis
 * range) and viewportRect the plot area in pixels; the mapping is linear and the Y axis grows
 * upwards (pixel rows grow downwards). It stands on WindowsBase alone (Rect).
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>A chart series.</summary>
    public abstract class Series
    {
    }

    /// <summary>A series over a category X axis and a numeric Y axis.</summary>
    public class CategorySeries : Series
    {
        public CategoryAxisBase XAxis { get; set; }

        public NumericYAxis YAxis { get; set; }
    }

    /// <summary>A scatter series over a numeric X and a numeric Y axis.</summary>
    public class ScatterBase : Series
    {
        public NumericXAxis XAxis { get; set; }

        public NumericYAxis YAxis { get; set; }
    }

    /// <summary>A horizontal axis of categories; a value is the index of an item.</summary>
    public class CategoryAxisBase
    {
        public IEnumerable ItemsSource { get; set; }

        public virtual double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect)
        {
            return LinearScale.ToPixel(unscaledValue / this.LastIndex, false, windowRect, viewportRect);
        }

        public virtual double GetUnscaledValue(double scaledValue, Rect windowRect, Rect viewportRect)
        {
            return LinearScale.FromPixel(scaledValue, false, windowRect, viewportRect) * this.LastIndex;
        }

        private double LastIndex
        {
            get { return Math.Max(1, (this.ItemsSource?.Cast<object>().Count() ?? 0) - 1); }
        }
    }

    /// <summary>A category axis of dates; a value is a date's ticks.</summary>
    public class CategoryDateTimeXAxis : CategoryAxisBase
    {
        public DateTime ActualMinimumValue { get; set; }

        public DateTime ActualMaximumValue { get; set; }

        public override double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect)
        {
            return LinearScale.ToPixel(LinearScale.ToUnit(unscaledValue, this.ActualMinimumValue.Ticks, this.ActualMaximumValue.Ticks), false, windowRect, viewportRect);
        }

        public override double GetUnscaledValue(double scaledValue, Rect windowRect, Rect viewportRect)
        {
            return LinearScale.FromUnit(LinearScale.FromPixel(scaledValue, false, windowRect, viewportRect), this.ActualMinimumValue.Ticks, this.ActualMaximumValue.Ticks);
        }
    }

    /// <summary>A numeric axis over the range ActualMinimumValue..ActualMaximumValue.</summary>
    public abstract class NumericAxisBase
    {
        private readonly bool vertical;

        protected NumericAxisBase(bool vertical)
        {
            this.vertical = vertical;
        }

        public double ActualMinimumValue { get; set; }

        public double ActualMaximumValue { get; set; }

        public double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect)
        {
            return LinearScale.ToPixel(LinearScale.ToUnit(unscaledValue, this.ActualMinimumValue, this.ActualMaximumValue), this.vertical, windowRect, viewportRect);
        }

        public double GetUnscaledValue(double scaledValue, Rect windowRect, Rect viewportRect)
        {
            return LinearScale.FromUnit(LinearScale.FromPixel(scaledValue, this.vertical, windowRect, viewportRect), this.ActualMinimumValue, this.ActualMaximumValue);
        }
    }

    public class NumericXAxis : NumericAxisBase
    {
        public NumericXAxis() : base(false)
        {
        }
    }

    public class NumericYAxis : NumericAxisBase
    {
        public NumericYAxis() : base(true)
        {
        }
    }

    /// <summary>Linear mapping: axis value to unit (0..1 over the range) to pixel, and back.</summary>
    internal static class LinearScale
    {
        internal static double ToUnit(double value, double minimum, double maximum)
        {
            return (value - minimum) / (maximum - minimum);
        }

        internal static double FromUnit(double unit, double minimum, double maximum)
        {
            return minimum + unit * (maximum - minimum);
        }

        internal static double ToPixel(double unit, bool vertical, Rect windowRect, Rect viewportRect)
        {
            return vertical
                ? viewportRect.Top + viewportRect.Height * (1 - unit - windowRect.Top) / windowRect.Height
                : viewportRect.Left + viewportRect.Width * (unit - windowRect.Left) / windowRect.Width;
        }

        internal static double FromPixel(double pixel, bool vertical, Rect windowRect, Rect viewportRect)
        {
            return vertical
                ? 1 - (windowRect.Top + windowRect.Height * (pixel - viewportRect.Top) / viewportRect.Height)
                : windowRect.Left + windowRect.Width * (pixel - viewportRect.Left) / viewportRect.Width;
        }
    }
}

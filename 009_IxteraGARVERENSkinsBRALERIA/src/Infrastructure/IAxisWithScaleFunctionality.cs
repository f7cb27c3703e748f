namespace Ixtera.GARVEREN.Skins.BRALERIA.Infrastructure
{
    using System.Windows;

    /// <summary>
    /// Maps an axis value to a pixel of the chart, given the chart's window and viewport.
    /// </summary>
    public delegate double GetScaledValue(double unscaledValue, Rect windowRect, Rect viewportRect);

    /// <summary>
    /// Maps a pixel of the chart back to an axis value, given the chart's window and viewport.
    /// </summary>
    public delegate double GetUnscaledValue(double scaledValue, Rect windowRect, Rect viewportRect);

    /// <summary>
    /// An axis of a chart series together with its scaling functions.
    /// </summary>
    public interface IAxisWithScaleFunctionality
    {
        GetScaledValue GetScaledValue { get; }

        GetUnscaledValue GetUnscaledValue { get; }
    }
}

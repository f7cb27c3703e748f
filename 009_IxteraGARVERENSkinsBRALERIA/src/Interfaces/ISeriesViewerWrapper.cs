namespace Ixtera.GARVEREN.Skins.BRALERIA.Interfaces
{
    using System.Windows;

    /// <summary>
    /// The chart (series viewer) as the data point picker sees it: its zoom window in unit
    /// coordinates and its plot area in pixels.
    /// </summary>
    public interface ISeriesViewerWrapper
    {
        Rect WindowRect { get; }

        Rect ViewportRect { get; }
    }
}

namespace Ixtera.GARVEREN.Skins.BRALERIA.Interfaces
{
    using System.Windows;

    /// <summary>
    /// A data point of a series in axis values; X is the point's X.
    /// </summary>
    public interface ISimpleDataPoint
    {
        double X { get; }

        Point Point { get; }
    }
}

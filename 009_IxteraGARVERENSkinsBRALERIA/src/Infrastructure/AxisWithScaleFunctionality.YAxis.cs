namespace Ixtera.GARVEREN.Skins.BRALERIA.Infrastructure
{
    using Infragistics.Controls.Charts;

    public partial class AxisWithScaleFunctionality
    {
        /// <summary>
        /// The Y axis of a series is always numeric.
        /// </summary>
        private AxisWithScaleFunctionality(NumericYAxis yAxis)
            : this(null, yAxis)
        {
        }
    }
}

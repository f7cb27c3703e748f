/*
 * Wraps the X or Y axis of a chart series behind one object that can scale and unscale values and
 * report the axis's first and last values. GetAxis picks the axes from a category or scatter
 * series and builds one wrapper for each. The constructor binds the GetScaledValue and
 * GetUnscaledValue delegates to the axis's own methods, and GetFirstValue and GetLastValue read
 * from whichever axis field is set.
 */
namespace Ixtera.GARVEREN.Skins.BRALERIA.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Infragistics.Controls.Charts;

    public partial class AxisWithScaleFunctionality : IAxisWithScaleFunctionality
    {
        /// <summary>
        /// GetAxis passes either a category axis or a numeric X axis to the two-argument
        /// constructor, never both, so for those wrappers one of these fields stays null.
        /// </summary>
        private CategoryAxisBase categoryAxis;

        private NumericAxisBase numericAxis;

        /// <summary>
        /// Gets the axis for the series.
        /// GetAxis for CategorySeries: [0]: XAxis, [1]: YAxis
        /// GetAxis for ScatterSeries: [0]: XAxis, [1]: YAxis
        /// </summary>
        public static List<AxisWithScaleFunctionality> GetAxis(Series series)
        {
            CategoryAxisBase xAxis = null;
            NumericXAxis xAxis2 = null;
            NumericYAxis yAxis = null;

            if (series is CategorySeries)
            {
                xAxis = (series as CategorySeries).XAxis;
                yAxis = (series as CategorySeries).YAxis;
            }
            else if (series is ScatterBase)
            {
                xAxis2 = (series as ScatterBase).XAxis;
                yAxis = (series as ScatterBase).YAxis;
            }
            else
            {
                // Series that are neither CategorySeries nor ScatterBase get null rather than a
                // list, so callers must check before indexing.
                return null;
            }

            // A series whose X axis is not yet set passes two nulls here, and the constructor then
            // throws ArgumentNullException.
            var xMethods = new AxisWithScaleFunctionality(xAxis, xAxis2);
            var yMethods = new AxisWithScaleFunctionality(yAxis);

            return new List<AxisWithScaleFunctionality> { xMethods, yMethods };
        }

        public object GetLastValue()
        {
            if (this.numericAxis != null)
            {
                return this.numericAxis.ActualMaximumValue;
            }

            // The date-time category axis is checked before the items-source case, so it reports
            // its actual maximum date instead of the last data item.
            if (this.categoryAxis is CategoryDateTimeXAxis)
            {
                return (this.categoryAxis as CategoryDateTimeXAxis).ActualMaximumValue;
            }

            if (this.categoryAxis != null && this.categoryAxis.ItemsSource != null)
            {
                // An empty items source yields null; GetFirstValue behaves the same.
                return this.categoryAxis.ItemsSource.Cast<object>().LastOrDefault();
            }

            return null;
        }

        public object GetFirstValue()
        {
            if (this.numericAxis != null)
            {
                return this.numericAxis.ActualMinimumValue;
            }

            if (this.categoryAxis is CategoryDateTimeXAxis)
            {
                return (this.categoryAxis as CategoryDateTimeXAxis).ActualMinimumValue;
            }

            if (this.categoryAxis != null && this.categoryAxis.ItemsSource != null)
            {
                return this.categoryAxis.ItemsSource.Cast<object>().FirstOrDefault();
            }

            return null;
        }

        public GetScaledValue GetScaledValue { get; private set; }

        public GetUnscaledValue GetUnscaledValue { get; private set; }

        private AxisWithScaleFunctionality(CategoryAxisBase categoryXAxis, NumericAxisBase numericXAxis)
        {
            this.categoryAxis = categoryXAxis;
            this.numericAxis = numericXAxis;

            // The category axis wins when set; each delegate property starts null, so += leaves it
            // pointing at exactly one axis method.
            if (categoryXAxis != null)
            {
                this.GetScaledValue += categoryXAxis.GetScaledValue;
                this.GetUnscaledValue += categoryXAxis.GetUnscaledValue;
            }
            else if (numericXAxis != null)
            {
                this.GetScaledValue += numericXAxis.GetScaledValue;
                this.GetUnscaledValue += numericXAxis.GetUnscaledValue;
            }
            else
            {
                throw new ArgumentNullException("One of the axis is null.");
            }
        }
    }
}

/*
 * Finds which data point of a chart series lies under a position given in chart coordinates, and
 * returns the point, its index and a hit flag. Each search converts candidate data points to chart
 * coordinates through the axis wrappers and the viewer's WindowRect and ViewportRect. It then
 * tests whether the position falls inside a small rectangle around each candidate. GetItem scans
 * the whole list, GetItemInSortedArray bisects a list sorted ascending by X, and the directional
 * search first tries a window around a known index and then widens. CallsOfChecks is reset by each
 * public search and counts rectangle tests, so it reports the cost of the last search.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Ixtera.GARVEREN.Skins.BRALERIA.Interfaces;

namespace Ixtera.GARVEREN.Skins.BRALERIA.Infrastructure
{
    /// <summary>
    /// Rectangle size, window width and Y mode are mutable state shared by all searches, so
    /// changing a property affects every later call.
    /// </summary>
    public class DataPointPickerInXamDataChart
    {
        /// <summary>
        /// Supplies WindowRect and ViewportRect for every scale conversion; they are read at call
        /// time, not cached.
        /// </summary>
        private ISeriesViewerWrapper seriesViewer;
        /// <summary>
        /// Number of indices on the wide side of the directional search window.
        /// </summary>
        private int indexSpan = 50;
        /// <summary>
        /// Height and width of the search rectangle in chart coordinates.
        /// </summary>
        private int searchRecDimensionY = 6;
        private int searchRecDimensionX = 6;

        /// <summary>
        /// Applies one size to both sides of the rectangle. Zero or negative sizes are skipped
        /// here, and a size of 1 passes this check but is ignored by the setters, so the default of
        /// 6 stays.
        /// </summary>
        public DataPointPickerInXamDataChart(ISeriesViewerWrapper seriesViewer, int searchRecDimension = 6)
        {
            // Set the size of the search rec. Only Positive values allowed
            if (searchRecDimension > 0)
            {
                this.SearchRecDimensionX = searchRecDimension;
                this.SearchRecDimensionY = searchRecDimension;
            }
            this.seriesViewer = seriesViewer;
            // Relative Y centres the rectangle on the point's Y as well as its X.
            this.RelativeY = true;
        }

        /// <summary>
        /// Sets only the rectangle height, so the width stays at 6. An indexSpan of 0 or 1 passes
        /// the check below but the IndexSpan setter ignores it, which keeps 50.
        /// </summary>
        public DataPointPickerInXamDataChart(ISeriesViewerWrapper seriesViewer, int searchRecDimensionY, bool relativeY, int indexSpan = 50)
        {
            // Set the size of the search rec. Only Positive values allowed
            if (searchRecDimensionY > 0)
            {
                this.SearchRecDimensionY = searchRecDimensionY;
            }
            // How many indices before and after the last found data point to search
            if (indexSpan >= 0)
            {
                this.IndexSpan = indexSpan;
            }
            this.seriesViewer = seriesViewer;
            this.RelativeY = relativeY;
        }

        /// <summary>
        /// Rectangle tests made by the most recent search; GetItem, GetItemInSortedArray and the
        /// directional search each reset it to zero first.
        /// </summary>
        public int CallsOfChecks { get; private set; }

        /// <summary>
        /// Values of 1 or less are ignored without error and leave the previous span.
        /// </summary>
        public int IndexSpan
        {
            get { return this.indexSpan; }
            set
            {
                if (value > 1)
                    this.indexSpan = value;
            }
        }

        /// <summary>
        /// Values of 1 or less are ignored, so the width is always at least 2.
        /// </summary>
        public int SearchRecDimensionX
        {
            get { return this.searchRecDimensionX; }
            set
            {
                if (value > 1)
                    this.searchRecDimensionX = value;
            }
        }

        /// <summary>
        /// Same rule as the width: values of 1 or less keep the previous height.
        /// </summary>
        public int SearchRecDimensionY
        {
            get { return this.searchRecDimensionY; }
            set
            {
                if (value > 1)
                    this.searchRecDimensionY = value;
            }
        }

        /// <summary>
        /// When false, LiesWithinSearchRec puts the rectangle's top at Y = 0 instead of centring it
        /// on the point.
        /// </summary>
        public bool RelativeY { get; set; }

        /// <summary>
        /// Converts a data-space point to chart coordinates axis by axis; missing axes or delegates
        /// throw before any conversion.
        /// </summary>
        public Point GetScaledPoint(Point point, IAxisWithScaleFunctionality xAxis, IAxisWithScaleFunctionality yAxis)
        {
            if (xAxis == null) { throw new ArgumentNullException(nameof(xAxis)); }
            if (yAxis == null) { throw new ArgumentNullException(nameof(yAxis)); }
            if (xAxis.GetScaledValue == null) { throw new NullReferenceException(nameof(xAxis) + ".GetSaledValue"); }
            if (yAxis.GetScaledValue == null) { throw new NullReferenceException(nameof(yAxis) + ".GetScaledValue"); }

            return new Point(this.GetScaledValue(point.X, xAxis), this.GetScaledValue(point.Y, yAxis));
        }

        /// <summary>
        /// Inverse of GetScaledPoint, from chart coordinates back to data values, with the same
        /// argument checks.
        /// </summary>
        public Point GetUnscaledPoint(Point point, IAxisWithScaleFunctionality xAxis, IAxisWithScaleFunctionality yAxis)
        {
            if (xAxis == null) { throw new ArgumentNullException(nameof(xAxis)); }
            if (yAxis == null) { throw new ArgumentNullException(nameof(yAxis)); }
            if (xAxis.GetUnscaledValue == null) { throw new NullReferenceException(nameof(xAxis) + ".GetUnscaledValue"); }
            if (yAxis.GetUnscaledValue == null) { throw new NullReferenceException(nameof(yAxis) + ".GetUnscaledValue"); }

            return new Point(this.GetUnscaledValue(point.X, xAxis), this.GetUnscaledValue(point.Y, yAxis));
        }

        /// <summary>
        /// Delegates to the axis conversion with the viewer's current rectangles, so the same value
        /// can map differently once those rectangles change.
        /// </summary>
        public double GetScaledValue(double value, IAxisWithScaleFunctionality axis)
        {
            if (axis == null) { throw new ArgumentNullException(nameof(axis)); }
            if (axis.GetScaledValue == null) { throw new NullReferenceException(nameof(axis.GetScaledValue)); }

            return axis.GetScaledValue(value, seriesViewer.WindowRect, seriesViewer.ViewportRect);
        }

        /// <summary>
        /// CheckValue uses this to turn the clicked X into data units so it can be compared with
        /// the points' X values.
        /// </summary>
        public double GetUnscaledValue(double value, IAxisWithScaleFunctionality axis)
        {
            if (axis == null) { throw new ArgumentNullException(nameof(axis)); }
            if (axis.GetUnscaledValue == null) { throw new NullReferenceException(nameof(axis.GetUnscaledValue)); }

            return axis.GetUnscaledValue(value, seriesViewer.WindowRect, seriesViewer.ViewportRect);
        }

        /// <summary>
        /// Linear scan that returns the first point in list order whose rectangle contains the
        /// position. It needs no sort order and makes up to Count rectangle tests. With no hit or
        /// an empty list it returns (null, null, false).
        /// </summary>
        public Tuple<Point?, int?, bool> GetItem(Point pointRelativeToChart, IAxisWithScaleFunctionality xAxisWrapper, IAxisWithScaleFunctionality yAxisWrapper, IList<ISimpleDataPoint> dataPointList)
        {
            CallsOfChecks = 0;
            if (dataPointList == null) { throw new ArgumentNullException(nameof(dataPointList)); }
            if (xAxisWrapper == null) { throw new ArgumentNullException(nameof(xAxisWrapper)); }
            if (yAxisWrapper == null) { throw new ArgumentNullException(nameof(yAxisWrapper)); }

            int count = dataPointList.Count;
            for (int i = 0; i < count; i++)
            {
                // Draw the search rec around every data point. Test if the point relative to the chart is in the boundaries of the search rec
                // If there is at least one overlap return the point
                if (LiesWithinSearchRec(dataPointList[i].Point, pointRelativeToChart, xAxisWrapper, yAxisWrapper))
                {
                    return new Tuple<Point?, int?, bool>(dataPointList[i].Point, i, true);
                }
            }

            return new Tuple<Point?, int?, bool>(null, null, false);
        }

        /// <summary>
        /// Searches a sorted list near StartingIndex, with the window shape chosen by the sign of
        /// direction. Without a direction or start it falls back to the full bisection. The start
        /// is clamped into the list, so -3 becomes 0, and 500 on a 200-point list becomes 199.
        /// </summary>
        public Tuple<Point?, int?, bool> GetItemInSortedArrayStartingAtIndexInDirection(Point pointRelativeToChart, IAxisWithScaleFunctionality xAxisWrapper, IAxisWithScaleFunctionality yAxisWrapper,
                                                                                        IList<ISimpleDataPoint> dataPointList, int? direction, int? StartingIndex)
        {
            CallsOfChecks = 0;
            if (dataPointList == null) { throw new ArgumentNullException(nameof(dataPointList)); }
            if (xAxisWrapper == null) { throw new ArgumentNullException(nameof(xAxisWrapper)); }
            if (yAxisWrapper == null) { throw new ArgumentNullException(nameof(yAxisWrapper)); }

            int limit = dataPointList.Count;
            if (!StartingIndex.HasValue || !direction.HasValue)
            {
                return GetItemInSortedArray(pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
            }
            else
            {
                if (StartingIndex.Value < 0)
                    StartingIndex = 0;
                else if (StartingIndex.Value > limit - 1)
                    StartingIndex = limit - 1;
            }

            // Zero searches a symmetric window; for example, start 100, span 50 and 200 points
            // give [50, 150].
            if (direction == 0) // the curve is ascending. 
            {
                int maxIndex = StartingIndex.Value + IndexSpan;
                if (maxIndex > limit - 1) { maxIndex = limit - 1; }

                int minIndex = StartingIndex.Value - IndexSpan;
                if (minIndex < 0) { minIndex = 0; }

                var result = CheckValue(ref minIndex, ref maxIndex, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                // Item1 is also non-null when CheckValue narrowed to two neighbours without a hit,
                // so such a candidate ends the search here with flag false.
                if(result.Item1 != null) // point found
                {
                    return result;
                }
                else // point not found
                {
                    // CheckValue takes its bounds by ref and narrows them while bisecting. So
                    // minIndex here is the lower bound left by the first search, not start -
                    // IndexSpan, and the second pass covers 0 up to that bound.
                    if (minIndex != 0)
                    {
                        maxIndex = minIndex;
                        minIndex = 0;
                        result = CheckValue(ref minIndex, ref maxIndex, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                        if(result.Item1 != null) { return result; }
                    }

                    // The last pass runs from start + IndexSpan to the end, [150, 199] in the
                    // example above.
                    minIndex = StartingIndex.Value + IndexSpan;
                    if (minIndex > limit - 1) { minIndex = limit - 1; }
                    maxIndex = limit - 1;

                    return CheckValue(ref minIndex, ref maxIndex, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                }
            }
            else if (direction < 0) // descending
            {
                // Negative direction reaches IndexSpan indices below the start but only 5 above;
                // for example, start 100 gives [50, 105].
                int ent1 = StartingIndex.Value + 5;
                if (ent1 > limit - 1) { ent1 = limit - 1; }

                int ent2 = StartingIndex.Value - IndexSpan;
                if (ent2 < 0) { ent2 = 0; }

                var result1 = CheckValue(ref ent2, ref ent1, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                if (result1.Item1 != null) { return result1; }
                else
                {
                    // As in the ascending case, ent2 now holds the narrowed lower bound from the
                    // first search.
                    if (ent2 != 0)
                    {
                        ent1 = ent2;
                        ent2 = 0;
                        result1 = CheckValue(ref ent2, ref ent1, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                        if (result1.Item1 != null) { return result1; }
                    }
                    // initialize beginning to the end
                    ent1 = limit - 1;
                    // initialize end to beginning
                    ent2 = StartingIndex.Value;
                    // The final pass searches from the start index to the end.
                    return CheckValue(ref ent2, ref ent1, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                }
            }
            else
            {
                // Positive direction mirrors the descending case, 5 below and IndexSpan above; for
                // example, start 100 gives [95, 150].
                int maxIndex = StartingIndex.Value + IndexSpan;
                if (maxIndex > limit - 1) { maxIndex = limit - 1; }

                int minIndex = StartingIndex.Value - 5;
                if (minIndex < 0) { minIndex = 0; }

                var result = CheckValue(ref minIndex, ref maxIndex, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                if (result.Item1 != null) { return result; }
                else
                {
                    // maxIndex is the upper bound left by the first, narrowing search, and the
                    // second pass goes from it to the end.
                    if (maxIndex != limit - 1)
                    {
                        minIndex = maxIndex;
                        maxIndex = limit - 1;
                        result = CheckValue(ref minIndex, ref maxIndex, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                        if (result.Item1 != null) { return result; }
                    }
                    // initialize beginning to the end
                    maxIndex = StartingIndex.Value;
                    // initialize end to beginning
                    minIndex = 0;
                    // The final pass covers 0 to the start index.
                    return CheckValue(ref minIndex, ref maxIndex, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
                }
            }
        }

        /// <summary>
        /// Bisection over the whole list, which must be sorted ascending by X. An empty list gives
        /// max = -1, and CheckValue returns not found before indexing with it.
        /// </summary>
        public Tuple<Point?, int?, bool> GetItemInSortedArray(Point pointRelativeToChart, IAxisWithScaleFunctionality xAxisWrapper, IAxisWithScaleFunctionality yAxisWrapper, IList<ISimpleDataPoint> dataPointList)
        {
            CallsOfChecks = 0;
            if (dataPointList == null) { throw new ArgumentNullException(nameof(dataPointList)); }
            if (xAxisWrapper == null) { throw new ArgumentNullException(nameof(xAxisWrapper)); }
            if (yAxisWrapper == null) { throw new ArgumentNullException(nameof(yAxisWrapper)); }

            int limit = dataPointList.Count;

            int min = 0;
            int max = limit - 1;

            // Use a binary search to search all datapoints in an array -> decrease effort
            // Recursion is used -> O(log n)

            // start the binary search
            var result = CheckValue(ref min, ref max, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);

            return result;
        }

        /// <summary>
        /// One bisection step over [min, max]; it recurses on the half that holds the clicked X
        /// until a hit or two neighbours remain. Because min and max are ref, callers see the final
        /// narrowed bounds.
        /// </summary>
        private Tuple<Point?, int?, bool> CheckValue(ref int min, ref int max, Point pointRelativeToChart, IAxisWithScaleFunctionality xAxisWrapper, IAxisWithScaleFunctionality yAxisWrapper, IList<ISimpleDataPoint> dataPointList)
        {
            // Guards the indexing below, since max is -1 for an empty list.
            if (dataPointList.Count == 0)
            {
                return new Tuple<Point?, int?, bool>(null, null, false);
            }

            double max_x = dataPointList[max].X;
            double min_x = dataPointList[min].X;
            
            // Compares in data units by unscaling the clicked chart X through the X axis.
            double clickedX = this.GetUnscaledValue(pointRelativeToChart.X, xAxisWrapper);

            // A click left of the range's first X or right of its last X returns not found without
            // any rectangle test.
            if (clickedX < min_x || clickedX > max_x)
            {
                return new Tuple<Point?, int?, bool>(null, null, false);
            }

            // For example, min 10 and max 20 give 15.
            int middle = min + ((max - min) / 2);

            // Stops once the range has shrunk to two neighbours. For example, min = 4 and max = 5
            // give middle = 4. Both end points are tested first. If neither is hit, the point at
            // middle is returned with the flag false, meaning it is
            // the nearest candidate but was not hit by the search rec. Callers that test only
            // Item1 != null treat this as found.
            if (middle == min || middle == max)
            {
                if (LiesWithinSearchRec(dataPointList[max].Point, pointRelativeToChart, xAxisWrapper, yAxisWrapper))
                {
                    return new Tuple<Point?, int?, bool>(dataPointList[max].Point, max, true);
                }
                if (LiesWithinSearchRec(dataPointList[min].Point, pointRelativeToChart, xAxisWrapper, yAxisWrapper))
                {
                    return new Tuple<Point?, int?, bool>(dataPointList[min].Point, min, true);
                }
                return new Tuple<Point?, int?, bool>(dataPointList[middle].Point, middle, false);
            }

            Point middlePoint = dataPointList[middle].Point;

            if (middlePoint.X < min_x || middlePoint.X > max_x)
            {
                return new Tuple<Point?, int?, bool>(null, null, false);
            }

            // draw search rec around middlePoint
            if (LiesWithinSearchRec(middlePoint, pointRelativeToChart, xAxisWrapper, yAxisWrapper))
            {
                return new Tuple<Point?, int?, bool>(middlePoint, middle, true);
            }

            // search in the middle
            if (clickedX < middlePoint.X)
            {
                // The middle index stays inside the new range; for example, [0, 9] gives middle 4
                // and then [0, 4] or [4, 9], so the range shrinks until the two-neighbour stop.
                max = middle;
            }
            else
            {
                min = middle;
            }

            // Each call roughly halves the range, so a 1000-point list needs about ten levels of
            // recursion.
            return this.CheckValue(ref min, ref max, pointRelativeToChart, xAxisWrapper, yAxisWrapper, dataPointList);
        }

        /// <summary>
        /// Builds a SearchRecDimensionX by SearchRecDimensionY rectangle around the point's chart
        /// position and tests whether the given position lies inside it.
        /// </summary>
        private bool LiesWithinSearchRec(Point point, Point pointRelativeToChart, IAxisWithScaleFunctionality xAxisWrapper, IAxisWithScaleFunctionality yAxisWrapper)
        {
            // Counted before the conversion, so CallsOfChecks includes every attempted test.
            CallsOfChecks++;

            Point scaledValue = GetScaledPoint(point, xAxisWrapper, yAxisWrapper);

            // Integer division halves the size, so a width of 7 gives offset 3, with 3 to the left
            // and 4 to the right. For example, a point scaled to (120, 80) with size 6 gives a
            // rectangle from (117, 77) to (123, 83).
            double xOffset = scaledValue.X - SearchRecDimensionX / 2;
            double yOffset = scaledValue.Y - SearchRecDimensionY / 2;

            if (RelativeY == false)
            {
                yOffset = 0;
            }

            Rect searchRect = new Rect(xOffset, yOffset, SearchRecDimensionX, SearchRecDimensionY);

            return searchRect.Contains(pointRelativeToChart);
        }
    }
}

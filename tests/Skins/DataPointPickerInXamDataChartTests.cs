/*
 * Builds a fixed scatter chart of 0..100 on both axes, drawn on 200 x 100 pixels, with five
 * points, then checks what the picker returns for a cursor near a point, between points, beyond
 * the last point and on it, and for an empty series. Each pick is a tuple of point, index and a
 * found flag. Every test makes a fresh picker over the shared viewer and axes. The last test
 * checks that a category axis with no items gives no first or last value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infragistics.Controls.Charts;
using Ixtera.GARVEREN.Skins.BRALERIA.Infrastructure;
using Ixtera.GARVEREN.Skins.BRALERIA.Interfaces;
using Xunit;

namespace Ixtera.Tests.Skins
{
    public class DataPointPickerInXamDataChartTests
    {
        // A scatter chart of 0..100 on both axes, unzoomed, drawn on 200 x 100 pixels:
        // data (x, y) lies at pixel (2x, 100 - y).
        private readonly Viewer viewer = new Viewer { WindowRect = new Rect(0, 0, 1, 1), ViewportRect = new Rect(0, 0, 200, 100) };

        private readonly List<AxisWithScaleFunctionality> axes = AxisWithScaleFunctionality.GetAxis(new ScatterBase
        {
            XAxis = new NumericXAxis { ActualMinimumValue = 0, ActualMaximumValue = 100 },
            YAxis = new NumericYAxis { ActualMinimumValue = 0, ActualMaximumValue = 100 }
        });

        /// <summary>
        /// Gives (10, 40), (20, 60), (30, 40), (40, 60), (50, 40): x % 20 is zero only for 20 and
        /// 40. X rises with the index, so index 3 is (40, 60).
        /// </summary>
        private readonly IList<ISimpleDataPoint> series = new[] { 10, 20, 30, 40, 50 }
            .Select(x => (ISimpleDataPoint)new DataPoint { Point = new Point(x, x % 20 == 0 ? 60 : 40) }).ToList();

        /// <summary>
        /// Takes pixel coordinates, not data values, and passes the first axis as X and the second
        /// as Y.
        /// </summary>
        private System.Tuple<Point?, int?, bool> Pick(double pixelX, double pixelY)
        {
            return new DataPointPickerInXamDataChart(this.viewer).GetItemInSortedArray(new Point(pixelX, pixelY), this.axes[0], this.axes[1], this.series);
        }

        [Fact]
        public void CursorNearAPointPicksThatPoint()
        {
            // (40, 60) lies at pixel (80, 40); the 6 pixel search rec around it holds (81, 42).
            var picked = this.Pick(81, 42);

            Assert.Equal(new Point(40, 60), picked.Item1);
            // Index 3 is the fourth point, x = 40.
            Assert.Equal(3, picked.Item2);
            Assert.True(picked.Item3);
        }

        [Fact]
        public void CursorBetweenTwoPointsGivesTheLowerNeighbourAsCandidate()
        {
            // Pixel 50 is x = 25, between (20, 60) and (30, 40) and out of reach of both.
            var picked = this.Pick(50, 10);

            Assert.Equal(new Point(20, 60), picked.Item1);
            // Pixel y 10 is data y 90, far from both points, so the flag stays false even though a
            // point and index come back.
            Assert.Equal(1, picked.Item2);
            Assert.False(picked.Item3);
        }

        [Fact]
        public void CursorOutsideTheSeriesRangePicksNothing()
        {
            // Pixel 160 is x = 80, right of the last point (50).
            var picked = this.Pick(160, 50);

            // Beyond the range, both the point and the index are null, not just the flag false.
            Assert.Null(picked.Item1);
            Assert.Null(picked.Item2);
            Assert.False(picked.Item3);
        }

        [Fact]
        public void EmptySeriesPicksNothing()
        {
            // Uses GetItem rather than the sorted search, and only its point and flag are checked.
            var picked = new DataPointPickerInXamDataChart(this.viewer).GetItem(new Point(60, 60), this.axes[0], this.axes[1], new List<ISimpleDataPoint>());

            Assert.Null(picked.Item1);
            Assert.False(picked.Item3);
        }

        [Fact]
        public void CursorOnTheLastPointPicksIt()
        {
            // (50, 40) lies at pixel (100, 60); the search narrows to (40, 60) and (50, 40).
            var picked = this.Pick(100, 60);

            Assert.Equal(new Point(50, 40), picked.Item1);
            // Index 4 is the last element, so the search reaches the end of the list.
            Assert.Equal(4, picked.Item2);
            Assert.True(picked.Item3);
        }

        [Fact]
        public void EmptySeriesPicksNothingInTheSortedSearch()
        {
            var picked = new DataPointPickerInXamDataChart(this.viewer).GetItemInSortedArray(new Point(60, 60), this.axes[0], this.axes[1], new List<ISimpleDataPoint>());

            Assert.Null(picked.Item1);
            Assert.Null(picked.Item2);
            Assert.False(picked.Item3);
        }

        [Fact]
        public void CategoryAxisWithoutItemsHasNoFirstOrLastValue()
        {
            // The first axis is the category X axis, and its empty ItemsSource gives it no values.
            var axis = AxisWithScaleFunctionality.GetAxis(new CategorySeries
            {
                XAxis = new CategoryAxisBase { ItemsSource = new object[0] },
                YAxis = new NumericYAxis()
            })[0];

            Assert.Null(axis.GetFirstValue());
            Assert.Null(axis.GetLastValue());
        }

        private class Viewer : ISeriesViewerWrapper
        {
            public Rect WindowRect { get; set; }

            public Rect ViewportRect { get; set; }
        }

        private class DataPoint : ISimpleDataPoint
        {
            /// <summary>
            /// Mirrors Point.X so X and Point cannot disagree.
            /// </summary>
            public double X => this.Point.X;

            public Point Point { get; set; }
        }
    }
}

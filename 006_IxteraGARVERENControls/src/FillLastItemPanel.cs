/*
 * Lays out visible children top to bottom in columns, starting a new column whenever the running
 * height would exceed the available height, and stretches the last child of each column to fill
 * the remaining height. Measure sizes every child, groups them with CalculateArrangement, and
 * reports the tallest column height and the summed column widths. Arrange regroups them against
 * the final height and places them column by column, relying on the DesiredSize values set during
 * measure.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     This panel should be used only if bounding height to the container is needed but the container is still scrollable.
    ///     Stretches last item with the Height available in the container. Other items will be sized their default size.
    /// </summary>
    [System.Obsolete("Use UniformWrapPanel instead.")]
    public class FillLastItemPanel : Panel
    {
        public bool LastChildFill
        {
            get { return (bool) GetValue(LastChildFillProperty); }
            set { SetValue(LastChildFillProperty, value); }
        }

        /// <summary>
        /// Defaults to true and only triggers a re-arrange. When true, each column's last child is
        /// sized to reach the final panel height; when false, it is sized to reach the tallest
        /// column's height.
        /// </summary>
        public static readonly DependencyProperty LastChildFillProperty =
            DependencyProperty.Register("LastChildFill", typeof(bool), typeof(FillLastItemPanel), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange));

        protected override Size ArrangeOverride(Size finalSize)
        {
            var columns = CalculateArrangement(Children, finalSize.Height);

            ArrangeChildren(columns, finalSize);
            return finalSize;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var result = new Size(0, 0);

            foreach (UIElement element in Children)
            {
                element.Measure(availableSize);
            }

            // When the available height is infinite, as inside a vertical scroll viewer, every
            // running total fits, so all visible children end up in one column.
            var columns = CalculateArrangement(Children, availableSize.Height);

            result.Height = GetPanelMaxHeight(columns);
            result.Width = GetPanelMaxWidth(columns);
            return result;
        }

        private void ArrangeChildren(List<List<UIElement>> columns, Size finalSize)
        {
            double maxHeight = GetPanelMaxHeight(columns);
            double x = 0;

            foreach (var column in columns)
            {
                Point point = new Point(x, 0);

                foreach (var item in column)
                {
                    // Items other than the last keep their desired size and are stacked downward
                    // from the column top.
                    if (item.Equals(column.Last()) == false)
                    {
                        item.Arrange(new Rect(point, new Size(item.DesiredSize.Width, item.DesiredSize.Height)));
                        point.Y = point.Y + item.DesiredSize.Height;
                    }
                    else
                    {
                        if (LastChildFill)
                        {
                            item.Arrange(new Rect(point, new Size(item.DesiredSize.Width, GetLastChildHeight(column, finalSize.Height))));
                        }
                        else
                        {
                            item.Arrange(new Rect(point, new Size(item.DesiredSize.Width, GetLastChildHeight(column, maxHeight))));
                        }

                        // Runs once per column, after its last item, so the next column starts
                        // right of this column's widest child.
                        x += column.Max(element => element.DesiredSize.Width);
                    }
                }
            }
        }

        private List<List<UIElement>> CalculateArrangement(UIElementCollection children, double containerHeight)
        {
            List<List<UIElement>> result = new List<List<UIElement>> { new List<UIElement>() };
            double itemHeignt = 0;
            int col = 0;
            foreach (UIElement item in children)
            {
                if (item.Visibility != Visibility.Collapsed)
                {
                    itemHeignt = itemHeignt + item.DesiredSize.Height;

                    // With a height of 100 and children of 40, 50 and 30, the first two fit (total
                    // 90), while 30 brings the total to 120 and starts a second column.
                    if (itemHeignt <= containerHeight)
                    {
                        result[col].Add(item);
                    }
                    else
                    {
                        // If the first visible child alone is taller than the container, the
                        // initial column stays empty and that child opens the second column.
                        result.Add(new List<UIElement> { item });

                        itemHeignt = item.DesiredSize.Height;
                        col++;
                    }
                }
            }

            return result;
        }

        private double GetLastChildHeight(List<UIElement> children, double maxHeight)
        {
            // The target height minus the desired heights of the other items in the column; for a
            // target of 300 with earlier items of 80 and 70, the last child gets 150.
            return maxHeight - children.Where(item => item.Equals(children.Last()) == false).ToList().Sum(element => element.DesiredSize.Height);
        }

        private double GetPanelMaxHeight(List<List<UIElement>> columns)
        {
            double result = 0;

            foreach (var column in columns)
            {
                double currentColumnMaxHeight = 0;

                column.ForEach(element => currentColumnMaxHeight += element.DesiredSize.Height);

                if (currentColumnMaxHeight > result)
                {
                    result = currentColumnMaxHeight;
                }
            }

            return result;
        }

        private double GetPanelMaxWidth(List<List<UIElement>> columns)
        {
            // Empty columns are filtered out because Max on an empty sequence would throw.
            return columns.Where(column => column.Any()).Sum(column => column.Max(element => element.DesiredSize.Width));
        }
    }
}

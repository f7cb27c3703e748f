/*
 * Lays children out left to right and wraps to a new line when the next child would exceed the
 * available width, then shifts each line left, center or right according to
 * HorizontalContentAlignment. MeasureOverride and ArrangeOverride apply the same wrapping rule:
 * measure sizes the panel, and arrange places the children. ArrangeLine positions one line's
 * children from an index range. A child wider than the whole width always gets a line to itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// A wrap panel allowing for horizontally content alignment.
    /// </summary>
    public class AlignableWrapPanel : Panel
    {
        /// <summary>
        /// AffectsArrange: changing the alignment re-runs arrange only, since line breaks and sizes
        /// do not depend on it.
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment),
                typeof(AlignableWrapPanel),
                new FrameworkPropertyMetadata(HorizontalAlignment.Left, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets or sets the horizontal content alignment.
        /// </summary>
        /// <value>
        /// The horizontal content alignment.
        /// </value>
        public HorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty);
            }

            set
            {
                SetValue(HorizontalContentAlignmentProperty, value);
            }
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var start = 0;
            var lineSize = new Size();

            double y = 0;

            var children = InternalChildren;

            for (var i = 0; i < children.Count; i++)
            {
                var sz = children[i].DesiredSize;
                // Example with width 100 and children 40, 50, 30: 40 and 50 fit (line width 90),
                // but 30 would make 120, so children 0 to 1 are arranged at y 0 and a new line
                // starts at child 2.
                if (lineSize.Width + sz.Width > arrangeBounds.Width)
                {
                    ArrangeLine(y, lineSize, arrangeBounds.Width, start, i);
                    y += lineSize.Height;
                    lineSize = sz;
                    start = i;

                    // A child wider than the bounds is arranged alone at once, and the next line
                    // starts empty after it; when it is the first child, the ArrangeLine call
                    // above gets an empty range and places nothing.
                    if (sz.Width > arrangeBounds.Width)
                    {
                        ArrangeLine(y, sz, arrangeBounds.Width, i, i + 1);
                        y += sz.Height;
                        lineSize = new Size();
                        start = i + 1;
                    }
                }
                else
                {
                    lineSize.Width += sz.Width;
                    lineSize.Height = Math.Max(sz.Height, lineSize.Height);
                }
            }

            // Places the last, unfinished line; start equals Count only when there are no children
            // or the final child was an oversized one already arranged.
            if (start < children.Count)
            {
                ArrangeLine(y, lineSize, arrangeBounds.Width, start, children.Count);
            }

            return arrangeBounds;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            Size curLineSize = new Size();
            Size panelSize = new Size();

            var children = InternalChildren;

            for (var i = 0; i < children.Count; i++)
            {
                var child = children[i];

                child.Measure(constraint);

                Size sz = child.DesiredSize;

                if (curLineSize.Width + sz.Width > constraint.Width)
                {
                    panelSize.Width = Math.Max(curLineSize.Width, panelSize.Width);
                    panelSize.Height += curLineSize.Height;
                    curLineSize = sz;

                    if (sz.Width > constraint.Width)
                    {
                        panelSize.Width = Math.Max(sz.Width, panelSize.Width);
                        panelSize.Height += sz.Height;
                        curLineSize = new Size();
                    }
                }
                else
                {
                    curLineSize.Width += sz.Width;
                    curLineSize.Height = Math.Max(sz.Height, curLineSize.Height);
                }
            }

            // Adds the last open line; the result is the widest line by the sum of all line
            // heights.
            panelSize.Width = Math.Max(curLineSize.Width, panelSize.Width);
            panelSize.Height += curLineSize.Height;

            return panelSize;
        }

        private void ArrangeLine(double y, Size lineSize, double boundsWidth, int start, int end)
        {
            double x = 0;

            if (HorizontalContentAlignment == HorizontalAlignment.Center)
            {
                x = (boundsWidth - lineSize.Width) / 2;
            }
            else if (HorizontalContentAlignment == HorizontalAlignment.Right)
            {
                x = boundsWidth - lineSize.Width;
            }

            var children = InternalChildren;

            for (var i = start; i < end; i++)
            {
                var child = children[i];

                // Each child gets its desired width but the full line height, so its own vertical
                // alignment places it within the tallest child's height.
                child.Arrange(new Rect(x, y, child.DesiredSize.Width, lineSize.Height));

                x += child.DesiredSize.Width;
            }
        }
    }
}

/*
 * Lays every child over the panel's full final size, shifted by its Canvas.Left and Canvas.Top
 * attached values, with unset (NaN) values treated as 0. Its desired size is whatever size it was
 * offered.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    internal class StageScrollerPanel : Panel
    {
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                double top = Canvas.GetTop(child);
                double left = Canvas.GetLeft(child);
                left = double.IsNaN(left) ? 0.0 : left;
                top = double.IsNaN(top) ? 0.0 : top;
                // Each child gets the whole panel width and height whatever it measured, so a Left
                // of finalSize.Width places a child fully to the right of the panel.
                child.Arrange(new Rect(left, top, finalSize.Width, finalSize.Height));
            }
            return finalSize;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in InternalChildren)
            {
                if(child != null)
                    child.Measure(availableSize);
            }
            return availableSize;
        }
    }
}

/*
 * Draws a translucent, click-through copy of a column header: setting ReferenceHeader takes that
 * header's current size and asks for a redraw, OnRender paints the header through a VisualBrush,
 * and ClearHeader sets it back to null so nothing is painted.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// The image of a column header that follows the mouse while the header is dragged
    /// (see <see cref="DataGridColumnHeadersPresenter"/>).
    /// </summary>
    internal class DataGridColumnFloatingHeader : Control
    {
        private DataGridColumnHeader referenceHeader;

        public DataGridColumnFloatingHeader()
        {
            // Not hit-testable, so mouse input passes through to the elements beneath it while it
            // is shown.
            this.IsHitTestVisible = false;
            this.Opacity = 0.6;
        }

        public DataGridColumnHeader ReferenceHeader
        {
            get
            {
                return this.referenceHeader;
            }

            set
            {
                this.referenceHeader = value;
                if (value != null)
                {
                    // The size is copied once, when the header is assigned; later resizing of that
                    // header is not followed until it is assigned again.
                    this.Width = value.ActualWidth;
                    this.Height = value.ActualHeight;
                }

                this.InvalidateVisual();
            }
        }

        public void ClearHeader()
        {
            this.ReferenceHeader = null;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (this.referenceHeader != null)
            {
                // Stretch None with top-left alignment paints the header at its own scale from the
                // corner instead of scaling it to fill the rectangle.
                var brush = new VisualBrush(this.referenceHeader) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Top };
                drawingContext.DrawRectangle(brush, null, new Rect(0, 0, this.ActualWidth, this.ActualHeight));
            }
        }
    }
}

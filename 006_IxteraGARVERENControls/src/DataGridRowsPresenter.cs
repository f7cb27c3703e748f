/*
 * Replaces the standard DataGrid rows presenter so that a horizontal scroll range remains when the
 * grid has no rows. While the panel has visual children, every IScrollInfo member below defers to
 * the base implementation. With none, the horizontal extent comes from the width of the column
 * header content, and the offset is kept in a private field clamped to that extent. Owner, header
 * presenter, header content and scroll viewer are looked up lazily and cached, header size events
 * keep the cached extent current, and all of it is dropped when the panel stops hosting items.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Controls
{
    public class DataGridRowsPresenter : System.Windows.Controls.Primitives.DataGridRowsPresenter, IScrollInfo
    {
        /// <summary>
        /// Step sizes in device-independent pixels, used only while there are no rows; with rows,
        /// the base class decides the steps.
        /// </summary>
        private const double ScrollLineDelta = 16.0;
        private const double MouseWheelDelta = 48.0;

        /// <summary>
        /// Width of the header content, cached; null until the header has been found or a header
        /// size event has reported it.
        /// </summary>
        private double? extentWidth;

        private System.Windows.Controls.DataGrid owner;
        private DataGridColumnHeadersPresenter headersPresenter;
        private FrameworkElement headerContent;

        private double horizontalOffset;

        private ScrollViewer scrollViewer;

        protected override void OnIsItemsHostChanged(bool oldIsItemsHost, bool newIsItemsHost)
        {
            base.OnIsItemsHostChanged(oldIsItemsHost, newIsItemsHost);

            // Unhooking the header handlers before clearing the references stops the old header
            // from calling back into this panel, and the lazy getters look everything up again if
            // the panel becomes a host later.
            if (!newIsItemsHost)
            {
                DetachHeaderContentEventHandlers();

                owner = null;
                headersPresenter = null;
                headerContent = null;
                extentWidth = null;
                scrollViewer = null;
            }
        }

        double IScrollInfo.ExtentWidth
        {
            get
            {
                // Without rows, the extent is the header width, read once from ActualWidth and
                // then cached; if no header can be found yet, the base value is returned.
                if (!HasAnyChildren())
                {
                    if (!extentWidth.HasValue)
                    {
                        var header = HeaderContent;
                        if (header != null)
                        {
                            extentWidth = header.ActualWidth;
                        }                        
                    }

                    if (extentWidth.HasValue)
                    {
                        return extentWidth.Value;
                    }
                }

                return ExtentWidth;
            }
        }

        private FrameworkElement HeaderContent
        {
            get
            {
                if (headerContent == null)
                {
                    var headers = HeadersPresenter;
                    if (headers != null)
                    {
                        // The header content is the first visual child of the first ItemsPresenter
                        // under the header presenter; until the template has produced that child,
                        // the getter returns null and tries again on the next read.
                        var panel = headers.FindFirstChildByType<ItemsPresenter>();
                        if (panel != null && VisualTreeHelper.GetChildrenCount(panel) > 0)
                        {
                            DetachHeaderContentEventHandlers();

                            headerContent = VisualTreeHelper.GetChild(panel, 0) as FrameworkElement;
                            if (headerContent != null)
                            {
                                headerContent.SizeChanged += OnHeaderContentSizeChanged;
                                headerContent.LayoutUpdated += OnHeaderContentLayoutUpdated;
                            }
                        }
                    }
                }

                return headerContent;
            }
        }

        private DataGridColumnHeadersPresenter HeadersPresenter
        {
            get
            {
                if (headersPresenter == null)
                {
                    var dg = Owner;
                    if (dg != null)
                    {
                        // A DataGrid exposing ColumnHeadersPresenter is asked directly; any other
                        // owner is searched for the template part by name.
                        if (dg is DataGrid)
                        {
                            headersPresenter = ((DataGrid)dg).ColumnHeadersPresenter;
                        }
                        else
                        {
                            headersPresenter = dg.FindChildByName<DataGridColumnHeadersPresenter>("PART_ColumnHeadersPresenter");
                        }
                    }
                }

                return headersPresenter;
            }
        }

        double IScrollInfo.HorizontalOffset
        {
            get
            {
                if (HasAnyChildren())
                {
                    return HorizontalOffset;
                }
                else
                {
                    return horizontalOffset;
                }
            }
        }

        private System.Windows.Controls.DataGrid Owner
        {
            get
            {
                if (owner == null)
                {
                    // Null when the panel is not inside a DataGrid; the lookup is then repeated on
                    // every read.
                    owner = ItemsControl.GetItemsOwner(this) as System.Windows.Controls.DataGrid;
                }

                return owner;
            }
        }

        private ScrollViewer ScrollViewer
        {
            get
            {
                if (scrollViewer == null)
                {
                    var dg = Owner;
                    if (dg != null)
                    {
                        scrollViewer = dg.FindChildByName<ScrollViewer>("PART_ScrollViewer");
                    }
                }

                return scrollViewer;
            }
        }

        private void DetachHeaderContentEventHandlers()
        {
            if (headerContent != null)
            {
                headerContent.SizeChanged -= OnHeaderContentSizeChanged;
                headerContent.LayoutUpdated -= OnHeaderContentLayoutUpdated;
            }
        }

        private void EnforceScrollRange()
        {
            // A zero delta re-clamps the current offset against the current extent and viewport:
            // with extent 400 and viewport 300, an offset of 250 becomes 100.
            UpdateHorizontalOffset(0.0);
        }

        private bool HasAnyChildren()
        {
            // Zero visual children selects the private scrolling path in each IScrollInfo member
            // here.
            return (VisualChildrenCount > 0);
        }

        private void InvalidateScrollInfo()
        {
            // Clamping comes first so the scroll viewer re-reads an offset that already fits the
            // new extent.
            EnforceScrollRange();

            if (ScrollViewer != null)
            {
                ScrollViewer.InvalidateScrollInfo();
            }
        }

        void IScrollInfo.LineLeft()
        {
            if (HasAnyChildren())
            {
                base.LineLeft();
            }
            else
            {
                UpdateHorizontalOffset(-ScrollLineDelta);
            }
        }

        void IScrollInfo.LineRight()
        {
            if (HasAnyChildren())
            {
                base.LineRight();
            }
            else
            {
                UpdateHorizontalOffset(ScrollLineDelta);
            }
        }

        void IScrollInfo.MouseWheelLeft()
        {
            if (HasAnyChildren())
            {
                base.MouseWheelLeft();
            }
            else
            {
                UpdateHorizontalOffset(-MouseWheelDelta);
            }
        }

        void IScrollInfo.MouseWheelRight()
        {
            if (HasAnyChildren())
            {
                base.MouseWheelRight();
            }
            else
            {
                UpdateHorizontalOffset(MouseWheelDelta);
            }
        }

        private void OnHeaderContentLayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated fires after every layout pass; comparing against the cache keeps this
            // handler from invalidating again when nothing changed. DesiredSize is used here,
            // while the size-changed handler uses the new actual width.
            if (headerContent != null && headerContent.DesiredSize.Width != extentWidth)
            {
                extentWidth = headerContent.DesiredSize.Width;

                headersPresenter.InvalidateArrange();
                InvalidateScrollInfo();
            }
        }

        private void OnHeaderContentSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                extentWidth = e.NewSize.Width;
                InvalidateScrollInfo();
            }
        }

        void IScrollInfo.PageLeft()
        {
            if (HasAnyChildren())
            {
                base.PageLeft();
            }
            else
            {
                // A page is one viewport width.
                UpdateHorizontalOffset(-ViewportWidth);
            }
        }

        void IScrollInfo.PageRight()
        {
            if (HasAnyChildren())
            {
                base.PageRight();
            }
            else
            {
                UpdateHorizontalOffset(ViewportWidth);
            }
        }

        void IScrollInfo.SetHorizontalOffset(double offset)
        {
            if (HasAnyChildren())
            {
                base.SetHorizontalOffset(offset);
            }
            else
            {
                SetHorizontalOffsetInternal(offset);
            }
        }

        private void SetHorizontalOffsetInternal(double offset)
        {
            // Upper clamp first, then lower: with extent 400 and viewport 300, a request for 250
            // becomes 100. If the viewport is wider than the extent, the maximum is negative and
            // the lower clamp yields 0. With no known extent, only the lower bound applies.
            if (extentWidth.HasValue)
            {
                var maxOffset = extentWidth.Value - ViewportWidth;
                if (offset > maxOffset)
                {
                    offset = maxOffset;
                }
            }

            if (offset < 0)
            {
                offset = 0;
            }

            // The scroll viewer is told only on a real change, which avoids needless re-queries.
            if (horizontalOffset != offset)
            {
                horizontalOffset = offset;

                if (ScrollViewer != null)
                {
                    ScrollViewer.InvalidateScrollInfo();
                }
            }
        }

        private void UpdateHorizontalOffset(double delta)
        {
            SetHorizontalOffsetInternal(horizontalOffset + delta);
        }
    }
}

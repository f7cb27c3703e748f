using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using System.Reflection;
using Ixtera.GARVEREN.Extensions;
using System.Windows.Media;
using System.Windows.Data;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Implements a display panel that allows table layout within a DataGrid control.
    /// </summary>
    public class DataGridCellsPanel : VirtualizingPanel
    {
        private System.Windows.Controls.DataGrid parentDataGrid;
        private DataGridRow parentDataGridRow;
        private DataGridColumnHeadersPresenter parentHeadersPresenter;
        private DataGridRowsPresenter parentRowsPresenter;
        private ScrollContentPresenter parentScrollContentPresenter;
        private double[] rowMeasurement;

        public static readonly DependencyProperty HorizontalOffsetProperty =
            DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(DataGridCellsPanel),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        internal static readonly PropertyInfo CellsPresenterInternalItemsHostPropInfo =
            typeof(DataGridCellsPresenter).GetProperty("InternalItemsHost", BindingFlags.Instance | BindingFlags.NonPublic);
        internal static readonly PropertyInfo ColumnHeadersPresenterInternalItemsHostPropInfo =
            typeof(DataGridColumnHeadersPresenter).GetProperty("InternalItemsHost", BindingFlags.Instance | BindingFlags.NonPublic);
        internal static readonly DependencyProperty ColumnMeasurementProperty =
            DependencyProperty.RegisterAttached("ColumnMeasurement", typeof(ColumnMeasurementState[]), typeof(DataGridCellsPanel), new PropertyMetadata(null));
        internal static readonly PropertyInfo RowsPresenterAvailableSizePropInfo =
            typeof(DataGridRowsPresenter).GetProperty("AvailableSize", BindingFlags.Instance | BindingFlags.NonPublic);


        static DataGridCellsPanel()
        {
            EventManager.RegisterClassHandler(typeof(DataGridCellsPanel),
                FrameworkElement.RequestBringIntoViewEvent, new RequestBringIntoViewEventHandler(OnRequestBringIntoView));
        }

        public DataGridCellsPanel()
        {
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Gets or sets the offset in the horizontal direction.
        /// </summary>
        public double HorizontalOffset
        {
            get => (double)GetValue(HorizontalOffsetProperty);
            set => SetValue(HorizontalOffsetProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether the panel is recycling or not.
        /// </summary>
        private bool IsRecycling
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the panel is virtualizing or not.
        /// </summary>
        private bool IsVirtualizing
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the parent data grid of the data cell.
        /// </summary>
        private DataGrid ParentDataGrid
        {
            get => ParentStandardDataGrid as DataGrid;
        }

        /// <summary>
        /// Gets the parent data grid row of the data cell.
        /// </summary>
        private DataGridRow ParentDataGridRow => parentDataGridRow ?? (parentDataGridRow = this.FindAncestor<DataGridRow>());

        /// <summary>
        /// Gets the parent header items control of the data cell.
        /// </summary>
        private DataGridColumnHeadersPresenter ParentHeadersPresenter
        {
            get
            {
                if (parentHeadersPresenter == null)
                {
                    parentHeadersPresenter = this.FindAncestor<DataGridColumnHeadersPresenter>();
                }

                return parentHeadersPresenter;
            }
        }

        /// <summary>
        /// Gets the items control that hosts the panel.
        /// </summary>
        private ItemsControl ParentPresenter
        {
            get
            {
                if (TemplatedParent is FrameworkElement rootElement)
                {
                    return rootElement.TemplatedParent as ItemsControl;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the parent header rows presenter of the data cell.
        /// </summary>
        private DataGridRowsPresenter ParentRowsPresenter
        {
            get
            {
                if (parentRowsPresenter == null)
                {
                    parentRowsPresenter = this.FindAncestor<DataGridRowsPresenter>();
                }

                return parentRowsPresenter;
            }
        }

        /// <summary>
        /// Gets the parent scroll content presenter of the data cell.
        /// </summary>
        private ScrollContentPresenter ParentScrollContentPresenter
        {
            get
            {
                if (parentScrollContentPresenter == null)
                {
                    parentScrollContentPresenter = this.FindAncestor<ScrollContentPresenter>();
                }

                return parentScrollContentPresenter;
            }
        }

        /// <summary>
        /// Gets the parent standard data grid of the data cell.
        /// </summary>
        private System.Windows.Controls.DataGrid ParentStandardDataGrid
        {
            get => parentDataGrid ?? (parentDataGrid = this.FindAncestor<System.Windows.Controls.DataGrid>());
        }

        /// <summary>
        /// Arranges the child elements of a <see cref="DataGridCellsPanel"/>.
        /// </summary>
        /// <param name="arrangeSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>The size that the panel actually arranged.</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            var columnMatrix = ParentDataGrid.ColumnMatrix;

            SetDataGridCellPanelWidth(InternalChildren, arrangeSize.Width);

            var parentRow = ParentDataGridRow;
            if (parentRow != null)
            {
                rowMeasurement = parentRow.RowHeights;
            }

            var columnMeasurement = GetColumnMeasurement(ParentDataGrid);

            Rect previousFrozenRect = new Rect();
            Rect previousRect = new Rect();
            var viewPortWidth = GetViewPortWidth();
            var nonfrozenColumnsWidth = ArrangeColumns(arrangeSize, columnMeasurement, columnMatrix, previousRect, previousFrozenRect, false);

            if (nonfrozenColumnsWidth < viewPortWidth)
            {
                ParentDataGrid.NonFrozenColumnsViewportHorizontalOffset = nonfrozenColumnsWidth;
            }
            else
            {
                nonfrozenColumnsWidth = ArrangeColumns(arrangeSize, columnMeasurement, columnMatrix, previousRect, previousFrozenRect, true);
                ParentDataGrid.NonFrozenColumnsViewportHorizontalOffset = 0;
            }

            return arrangeSize;
        }

        /// <summary>
        /// Measures the child elements of a <see cref="DataGridCellsPanel"/> in anticipation of arranging them during the <see cref="Panel.ArrangeOverride"/> pass.
        /// </summary>
        /// <param name="constraint">An upper limit <see cref="Size"/> that should not be exceeded.</param>
        /// <returns>The desired <see cref="Size"/> of the <see cref="DataGridCellsPanel"/>.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            var children = InternalChildren;
            DetermineVirtualizationState();
            var viewPortWidth = GetViewPortWidth();
            var columnMatrix = ParentDataGrid.ColumnMatrix;
            var distributeRowHeight = ParentDataGrid.DistributeRowHeight;
            var totalRowHeight = ParentDataGrid.RowHeight;
            var parentRow = ParentDataGridRow;

            if (parentRow != null && !double.IsNaN(parentRow.Height))
            {
                totalRowHeight = parentRow.Height;
            }

            if (!double.IsInfinity(constraint.Height) && !double.IsNaN(constraint.Height))
            {
                totalRowHeight = constraint.Height;
            }

            var extent = constraint;
            rowMeasurement = new double[columnMatrix.GetLength(0)];

            var columnMeasurement = new ColumnMeasurementState[columnMatrix.GetLength(1)];
            var oldColMeasurement = GetColumnMeasurement(ParentDataGrid);

            if (oldColMeasurement != null && oldColMeasurement.Length != columnMeasurement.Length)
            {
                oldColMeasurement = null;
            }

            // get current column settings
            ReadColumnMeasurements(columnMeasurement, columnMatrix);

            // invalidate column measurements if the column settings were changed since the last measure
            TryInvalidateMeasurement(columnMeasurement, ref oldColMeasurement);

            // in case of group by, header and data grid are two different panels.
            // The ParentHeader exists if we are measuring the header.
            bool isHeader = ParentHeadersPresenter != null;
            double currentHorizontalOffset = HorizontalOffset;

            // In the case where the grid has frozen columns, correct the start offset for realizing columns,
            // to account for the frozen ones.
            var frozenColumnCount = ParentStandardDataGrid.FrozenColumnCount;
            int frozenVisibleColumnCount = 0;

            if (frozenColumnCount > 0)
            {
                int frozenCount = Math.Min(frozenColumnCount, columnMeasurement.Length);
                var frozenExtent = columnMeasurement.Take(frozenCount).Select(it => it.ActualWidth).Sum();

                if (frozenExtent < viewPortWidth)
                {
                    currentHorizontalOffset += frozenExtent;
                }

                frozenVisibleColumnCount = ParentStandardDataGrid.Columns.Take(frozenCount).Count(it => (it.Visibility == Visibility.Visible));
            }

            var generator = (ItemContainerGenerator)ItemContainerGenerator;

            // determine which columns need to be realized and which need to be virtualized.
            var invisibleColumns = VirtualizeCells(constraint, columnMeasurement, columnMatrix, currentHorizontalOffset, viewPortWidth, oldColMeasurement);
            var hasBeenMeasured = new bool[columnMeasurement.Length];

            // for each (realized) cell determine the largest size requested any the column's cells (this determines column width),
            // and also the largest size requested by any (realized) cell in that row this determines the row height.
            for (var col = 0; col < columnMeasurement.Length; col++)
            {
                for (var row = 0; row < rowMeasurement.Length; row++)
                {
                    var dc = columnMatrix[row, col];

                    if (dc != null)
                    {
                        var generatorIndex = ParentDataGrid.Columns.IndexOf(dc);
                        var cell = generator.ContainerFromIndex(generatorIndex) as UIElement;
                        constraint.Width = GetConstraintWidth(dc);

                        if (cell != null)
                        {
                            cell.Visibility = dc.Visibility;
                            isHeader = UpdateConstraintsAndMeasureCell(constraint, cell, isHeader, dc, col, row, columnMeasurement, hasBeenMeasured);
                        }

                        UpdateColumnWidth(cell, dc, columnMeasurement, col, oldColMeasurement);

                        // don't measure row size of non-visible frozen columns
                        if (!dc.IsFrozen || frozenVisibleColumnCount == columnMeasurement.Length)
                        {
                            UpdateRowMeasurement(row, cell, isHeader, dc, distributeRowHeight, totalRowHeight);
                        }
                    }
                }
            }

            // For performance reasons we don't remove collapsed columns, but rather hide them.
            // Therefore, collapse the cells that are generated and need to be virtualised, but are stil part of the collapsed columns.
            foreach (var column in invisibleColumns)
            {
                var inx = ParentDataGrid.Columns.IndexOf(column);
                var cell = generator.ContainerFromIndex(inx) as UIElement;

                if (cell != null)
                {
                    cell.Visibility = column.Visibility;
                }
            }

            if (oldColMeasurement != null && oldColMeasurement.Length == columnMeasurement.Length)
            {
                for (var col = 0; col < columnMeasurement.Length; col++)
                {
                    if (columnMeasurement[col].ActualWidth > oldColMeasurement[col].ActualWidth)
                    {
                        // we have released fewer, but broader cells since the last measure.
                        // We need to do a full re-measure of all the other columns.
                        // This will trigger the cell panel to do another measure pass and do the full job.
                        oldColMeasurement[col] = columnMeasurement[col];
                    }
                    else if (!hasBeenMeasured[col])
                    {
                        columnMeasurement[col] = oldColMeasurement[col];
                    }
                }
            }
            else
            {
                SetColumnMeasurement(ParentDataGrid, columnMeasurement);
            }

            var measuredTotaHeight = rowMeasurement.Sum();
            measuredTotaHeight = UpdateTotalRowHeight(isHeader, measuredTotaHeight);

            if (rowMeasurement.Length == 1)
            {
                rowMeasurement[0] = measuredTotaHeight;
            }

            if (parentRow != null)
            {
                parentRow.RowHeights = rowMeasurement;
            }

            extent = new Size(
                (oldColMeasurement ?? columnMeasurement).Sum(it => it.ActualWidth),
                measuredTotaHeight);

            return extent;
        }

        /// <summary>
        /// Invalidates the <see cref="DataGridCellsPanel"/> and all its children, so that they are re-measured and re-arranged.
        /// </summary>
        /// <param name="oldIsItemsHost">Indicates whether this object was previously specified as the layout host.</param>
        /// <param name="newIsItemsHost">Indicates whether this object is now the layout host.</param>
        protected override void OnIsItemsHostChanged(bool oldIsItemsHost, bool newIsItemsHost)
        {
            base.OnIsItemsHostChanged(oldIsItemsHost, newIsItemsHost);

            if (newIsItemsHost)
            {
                var parentPresenter = ParentPresenter;

                if (parentPresenter == null)
                {
                    return;
                }

                IItemContainerGenerator generator = parentPresenter.ItemContainerGenerator;

                if (generator == null || generator != generator.GetItemContainerGeneratorForPanel(this))
                {
                    return;
                }

                if (parentPresenter is DataGridCellsPresenter cellsPresenter)
                {
                    CellsPresenterInternalItemsHostPropInfo.SetValue(cellsPresenter, this);
                    return;
                }

                if (!(parentPresenter is DataGridColumnHeadersPresenter presenter))
                {
                    return;
                }

                ColumnHeadersPresenterInternalItemsHostPropInfo.SetValue(presenter, this);
            }
            else
            {

                var parentPresenter = ParentPresenter;

                if (parentPresenter == null)
                {
                    return;
                }

                if (parentPresenter is DataGridCellsPresenter cellsPresenter)
                {
                    if (CellsPresenterInternalItemsHostPropInfo.GetValue(cellsPresenter) != this)
                    {
                        return;
                    }

                    CellsPresenterInternalItemsHostPropInfo.SetValue(cellsPresenter, null);

                    return;
                }

                if (!(parentPresenter is DataGridColumnHeadersPresenter presenter))
                {
                    return;
                }

                if (ColumnHeadersPresenterInternalItemsHostPropInfo.GetValue(presenter) != this)
                {
                    return;
                }

                ColumnHeadersPresenterInternalItemsHostPropInfo.SetValue(presenter, null);
            }
        }

        /// <summary>
        /// Tracks changes to the collection and removes the corresponding item containers that the panel generated when items are removed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">An object that contains information about a change in an <see cref="IList"/></param>
        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            base.OnItemsChanged(sender, args);

            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
                case NotifyCollectionChangedAction.Move:
                    RemoveInternalChildRange(args.OldPosition.Index, args.ItemUICount);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    RemoveInternalChildRange(0, InternalChildren.Count);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Prepares the specificed item to display. 
        /// </summary>
        /// <param name="container">The container that is used to display the given item.</param>
        protected virtual void PrepareItemContainer(UIElement container)
        {
            ItemContainerGenerator.PrepareItemContainer(container);
        }

        protected internal static ColumnMeasurementState[] GetColumnMeasurement(DependencyObject element)
        {
            return (ColumnMeasurementState[])element.GetValue(ColumnMeasurementProperty);
        }

        protected internal static void SetColumnMeasurement(DependencyObject element, ColumnMeasurementState[] value)
        {
            element.SetValue(ColumnMeasurementProperty, value);
        }

        /// <summary>
        /// Gets the contiguous ranges of realized indices.
        /// </summary>
        /// <param name="values">The set of realized column indices.</param>
        /// <param name="reverse">Invert the sorting order of the values.</param>
        internal IEnumerable<Range> Partition(IEnumerable<int> values, bool reverse = false)
        {
            values = reverse ? values.OrderByDescending(it => it) : values.OrderBy(it => it);

            // enumerate the indices
            using (var enumerator = values.GetEnumerator())
            {
                // step the indices enumerator to the first item
                if (!enumerator.MoveNext())
                {
                    // no more realized items: we are done
                    yield break;
                }

                // set the start index to current index and range length to 1
                var startIndex = enumerator.Current;
                var rangeLength = 1;

                while (true)
                {
                    // continue enumerating the next indices while they are sequential
                    var increment = reverse ? -1 : 1;
                    var currentIndex = startIndex;
                    bool hasMore;
                    while ((hasMore = enumerator.MoveNext()) && (currentIndex + increment == enumerator.Current))
                    {
                        // continue enumerating and increment the range length while the indices are contiguous
                        currentIndex += increment;
                        ++rangeLength;
                    }

                    // get the starting index of the realized child item range
                    if (reverse)
                    {
                        // return the partition range
                        yield return new Range(startIndex - rangeLength + 1, rangeLength);
                    }
                    else
                    {
                        // start of range, range length
                        // return the partition range
                        yield return new Range(startIndex, rangeLength);
                    }

                    // has no more realized indices
                    if (!hasMore)
                    {
                        yield break;
                    }

                    // continue the outer loop
                    // reset the range length to 1 as the current item is a new potential range start
                    rangeLength = 1;

                    // set start index to new range start
                    startIndex = enumerator.Current;
                }
            }
        }

        private static double GetConstraintWidth(DataGridColumn column)
        {
            // in case of auto size determine an attainable width up until the column max width.
            if (column.Width.IsAuto)
            {
                if (!double.IsNaN(column.MaxWidth))
                {
                    return column.MaxWidth;
                }

                return double.PositiveInfinity;
            }

            // in case of a defined width, determine the column's width
            var columnWidth = column.Width.DisplayValue;

            // in case of a desired width of zero, allow auto size columns to expand to their defined maximum size (if defined).
            if (columnWidth.IsClose(0))
            {
                if (column.Width.IsAuto)
                {
                    if (!double.IsNaN(column.MaxWidth))
                    {
                        columnWidth = column.MaxWidth;
                    }
                    else
                    {
                        columnWidth = double.PositiveInfinity;
                    }
                }
            }

            if (double.IsNaN(columnWidth))
            {
                columnWidth = double.PositiveInfinity;
            }

            return columnWidth;
        }

        private static bool IsColumnVisible(double leftOffset, double scrollOffset, int colIndex, ColumnMeasurementState[] rowMeasurement, double viewportWidth)
        {
            var offset = rowMeasurement.Take(colIndex).Select(it => it.ActualWidth).Sum();
            var width = rowMeasurement[colIndex].ActualWidth;
            var colRight = (offset + width);

            // check if the column is visible within the bounding box
            bool isVisibleStart = colRight > leftOffset;
            bool isVisibleEnd = offset < (viewportWidth + scrollOffset);

            return isVisibleStart && isVisibleEnd;
        }

        private static void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            var panel = (sender as DataGridCellsPanel);

            if ((panel == null) || (panel.ParentStandardDataGrid == null) || (panel.ParentStandardDataGrid.FrozenColumnCount < 1))
            {
                return;
            }

            var targetElement = e.TargetObject as UIElement ?? e.TargetObject.FindAncestor<UIElement>();
            if (targetElement == null)
            {
                return;
            }

            var cell = e.TargetObject.FindAncestor<System.Windows.Controls.DataGridCell>();
            if ((cell == null) || (cell.Column == null) || (cell.Column.IsFrozen))
            {
                return;
            }

            var scroller = e.TargetObject.FindAncestor<ScrollViewer>();

            if ((scroller != null) && (panel.ParentStandardDataGrid != null))
            {
                var localRect = targetElement.TransformToAncestor(scroller).TransformBounds(new Rect(targetElement.RenderSize));
                var globalCellsRect = targetElement.TransformToAncestor(panel).TransformBounds(new Rect(targetElement.RenderSize));

                if (localRect.Left < panel.ParentStandardDataGrid.NonFrozenColumnsViewportHorizontalOffset)
                {
                    e.Handled = true;
                    scroller.ScrollToHorizontalOffset(globalCellsRect.Left - panel.ParentStandardDataGrid.NonFrozenColumnsViewportHorizontalOffset);
                }
            }
        }

        private double ArrangeColumns(Size arrangeSize, ColumnMeasurementState[] columnMeasurement, DataGridColumn[,] columnMatrix, Rect previousFrozenRect, Rect previousRect, bool scrollFrozenColumns = false)
        {
            double nonfrozenColumnsWidth = 0;

            // update column globals
            if (columnMeasurement != null)
            {
                for (var col = 0; col < columnMeasurement.Length; col++)
                {
                    for (var row = 0; row < rowMeasurement.Length; row++)
                    {
                        if (columnMatrix[row, col] == null)
                        {
                            continue;
                        }

                        var dataGridColumn = columnMatrix[row, col];
                        var inx = ParentDataGrid.Columns.IndexOf(dataGridColumn);
                        var cell = ((ItemContainerGenerator)ItemContainerGenerator).ContainerFromIndex(inx) as UIElement;
                        var cellRect = new Rect();

                        if (dataGridColumn.IsFrozen && !scrollFrozenColumns)
                        {
                            var frozenOffset = columnMeasurement.Take(col).Sum(it => it.ActualWidth);
                            var globalFrozenPanelOrigin = new Point(HorizontalOffset + frozenOffset, 0);

                            // create a rectangle that covers the header row of this column
                            previousFrozenRect = new Rect(
                                new Point(globalFrozenPanelOrigin.X, globalFrozenPanelOrigin.Y),
                                new Size(columnMeasurement[col].ActualWidth, rowMeasurement.Sum()));

                            // update the 'original' column width hint
                            previousRect = new Rect(previousRect.Location, new Size(frozenOffset + previousFrozenRect.Width, previousFrozenRect.Height));
                            nonfrozenColumnsWidth += columnMeasurement[col].ActualWidth;

                            cell?.Arrange(previousFrozenRect);
                        }
                        else
                        {
                            // create a rectangle that covers one row under the previous row.
                            cellRect = new Rect(
                                previousRect.BottomLeft,
                                new Size(columnMeasurement[col].ActualWidth, rowMeasurement[row]));

                            // if this is the first row, move the origin to where the previous column ended.
                            if (row == 0)
                            {
                                cellRect.Location = previousRect.TopRight;
                            }

                            // if required, clip the cell so that it does not overlap the 'frozen' columns to the left of the collection.
                            bool connectorInWindow = previousFrozenRect.Width > 0 && cellRect.IntersectsWith(previousFrozenRect);
                            if (connectorInWindow)
                            {
                                var visibleRect = new Rect(cellRect.Location.X, 0, cellRect.Size.Width, arrangeSize.Height);

                                // update the visible rectangle to exclude the frozen columns.
                                var horizOverlap = previousFrozenRect.Right - visibleRect.Left;

                                if (horizOverlap > 0)
                                {
                                    if (horizOverlap > visibleRect.Width)
                                    {
                                        visibleRect.Size = new Size(0, visibleRect.Height);
                                    }
                                    else
                                    {
                                        visibleRect.Size = new Size(visibleRect.Width - horizOverlap, visibleRect.Height);
                                    }
                                }

                                // restore the visible cell contents of the 'connector row' to its original layout location, so that it renders at the correct location
                                visibleRect.Location = new Point(horizOverlap, -cellRect.Top);

                                // clip the cell to the visible size so that it does not overlap the section to its left limited by frozen columns.
                                var geometry = new RectangleGeometry(visibleRect);
                                if (cell != null)
                                {
                                    cell.Clip = geometry;
                                }
                            }
                            else
                            {
                                // reset the cell clip
                                if (cell != null)
                                {
                                    cell.Clip = null;
                                }
                            }

                            cell?.Arrange(cellRect);

                            // update the horizontal extent if we have arranged the column.
                            if (dataGridColumn.IsFrozen)
                            {
                                nonfrozenColumnsWidth += cellRect.Width;
                            }

                            previousRect = cellRect;
                        }
                    }

                    previousRect.Location = new Point(previousRect.Location.X, 0);
                }
            }
            else
            {
                ParentDataGrid.InvalidateCellsPanelsMeasure();
            }

            return nonfrozenColumnsWidth;
        }

        private void DetermineVirtualizationIndices(Size constraint, ColumnMeasurementState[] columnMeasurement, DataGridColumn[,] columnMatrix, double offset, double viewPortWidth, ColumnMeasurementState[] oldMeasurement, out HashSet<int> realizeIndices, out HashSet<int> virtualizeIndices, out List<DataGridColumn> invisibleColumns)
        {
            realizeIndices = new HashSet<int>();
            virtualizeIndices = new HashSet<int>();

            invisibleColumns = ParentDataGrid.Columns.Where(it => it.Visibility != Visibility.Visible).ToList();
            foreach (var column in invisibleColumns)
            {
                var inx = ParentDataGrid.Columns.IndexOf(column);
                IItemContainerGenerator generator = ItemContainerGenerator;

                if (IsVirtualizing)
                {
                    // Do not realize collapsed columns
                    if (column.Visibility == Visibility.Collapsed)
                    {
                        if (generator.GeneratorPositionFromIndex(inx).Offset == 0)
                        {
                            virtualizeIndices.Add(inx);
                        }
                    }
                }
            }

            // determine for the cells of each column whether they lie within the viewport.
            for (var col = 0; col < columnMeasurement.Length; col++)
            {
                for (var row = 0; row < rowMeasurement.Length; row++)
                {
                    if (columnMatrix[row, col] == null)
                    {
                        continue;
                    }

                    var dataGridColumn = columnMatrix[row, col];
                    var inx = ParentDataGrid.Columns.IndexOf(dataGridColumn);
                    constraint.Width = GetConstraintWidth(dataGridColumn);
                    var isVisible  = dataGridColumn.Visibility == Visibility.Visible &&
                        (dataGridColumn.IsFrozen || IsColumnVisible(offset, HorizontalOffset, col, columnMeasurement, viewPortWidth));

                    if (!isVisible && oldMeasurement != null)
                    {
                        isVisible = dataGridColumn.Visibility == Visibility.Visible &&
                            (dataGridColumn.IsFrozen || IsColumnVisible(offset, HorizontalOffset, col, oldMeasurement, viewPortWidth));
                    }

                    if (isVisible || !IsVirtualizing)
                    {
                        realizeIndices.Add(inx);
                        continue;
                    }

                    virtualizeIndices.Add(inx);
                }
            }
        }

        private void DetermineVirtualizationState()
        {
            var presenter = ParentPresenter;
            if (presenter == null)
            {
                return;
            }

            // Check whether this panel virtualizes or not.
            IsVirtualizing = (VirtualizingPanel.GetIsVirtualizing(presenter) && (ParentDataGridRow == null || VirtualizingPanel.GetIsContainerVirtualizable(ParentDataGridRow)) && VirtualizingPanel.GetIsContainerVirtualizable(this));
            var mode = VirtualizingPanel.GetVirtualizationMode(presenter);
            IsRecycling = (mode == VirtualizationMode.Recycling);
        }

        private double GetViewPortWidth()
        {
            var result = 0.0;

            var scrollContent = ParentScrollContentPresenter;
            if ((scrollContent != null) && !scrollContent.CanContentScroll)
            {
                result = scrollContent.ViewportWidth;
            }
            else
            {
                var scroller = this.FindAncestor<IScrollInfo>();
                var scrollableVisual = scroller as DependencyObject;
                if ((scroller != null) && (scrollableVisual != null))
                {
                    // only use the viewport width if the scrolling source belongs to this data grid.
                    if (scrollableVisual.FindAncestor<System.Windows.Controls.DataGrid>() == ParentDataGrid)
                    {
                        result = scroller.ViewportWidth;
                    }
                }
            }

            // if the element has no parent scroll content
            // presenter (like when virtualize the rows), get the cell
            // panel viewport width from its parent.
            if ((ParentRowsPresenter != null) && result.IsClose(0))
            {
                var sz = (Size)RowsPresenterAvailableSizePropInfo.GetValue(parentRowsPresenter);
                if (!double.IsNaN(sz.Width) && !double.IsInfinity(sz.Width))
                {
                    result = sz.Width;
                }
                else
                {
                    // if grouping is in effect and virtualizing is on if the virtualized item is a group the viewports width is not calculated.
                    // instead, get the viewport width from its containing group.
                    if (ParentStandardDataGrid.IsGrouping)
                    {
                        IHierarchicalVirtualizationAndScrollInfo groupingSurface = parentRowsPresenter.FindAncestor<GroupItem>();
                        if (groupingSurface != null)
                        {
                            result = groupingSurface.Constraints.Viewport.Width;
                        }
                    }
                }
            }
            else if (ParentRowsPresenter == null)
            {
                // This is a header. Request brinkIntoView uses the headers presenter, which doesn't have the proper
                // ViewPortWidth. In that schenario we want to use our cellspanels AvailableSize
                // to modify visibility.
                var hdr = ParentHeadersPresenter;
                if (hdr != null)
                {
                    result = hdr.AvailableSize.Width;
                }
            }

            return result;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            parentDataGrid = null;
            parentDataGridRow = null;
            parentHeadersPresenter = null;
            parentRowsPresenter = null;
            parentScrollContentPresenter = null;

            var scroller = this.FindAncestor<ScrollViewer>();
            if (scroller != null)
            {
                var scrollBinding = new Binding(ScrollViewer.ContentHorizontalOffsetProperty.Name) { Source = scroller };
                BindingOperations.SetBinding(this, HorizontalOffsetProperty, scrollBinding);
            }
            else
            {
                BindingOperations.ClearBinding(this, HorizontalOffsetProperty);
            }

            if (ParentDataGridRow != null)
            {
                ParentDataGridRow.CellsPanel = this;
            }
            else if (ParentHeadersPresenter != null)
            {
                ParentHeadersPresenter.CellsPanel = this;
            }
        }

        private void ReadColumnMeasurements(ColumnMeasurementState[] columnMeasurement, DataGridColumn[,] columnMatrix)
        {
            for (var col = 0; col < columnMeasurement.Length; col++)
            {
                for (var row = 0; row < rowMeasurement.Length; row++)
                {
                    var dataGrisColumn = columnMatrix[row, col];
                    if (dataGrisColumn == null)
                    {
                        continue;
                    }

                    columnMeasurement[col].MaxWidth = dataGrisColumn.MaxWidth;
                    columnMeasurement[col].MinWidth = dataGrisColumn.MinWidth;
                    columnMeasurement[col].Width = dataGrisColumn.Width;

                    double columnWidth = 0;

                    // check for defined width
                    columnWidth = dataGrisColumn.Width.DisplayValue;

                    if (!double.IsNaN(dataGrisColumn.MinWidth) && columnWidth < dataGrisColumn.MinWidth)
                    {
                        columnWidth = dataGrisColumn.MinWidth;
                    }

                    if (!double.IsNaN(dataGrisColumn.MaxWidth) && columnWidth > dataGrisColumn.MaxWidth)
                    {
                        columnWidth = dataGrisColumn.MaxWidth;
                    }

                    if (columnWidth > columnMeasurement[col].ActualWidth)
                    {
                        columnMeasurement[col].ActualWidth = columnWidth;
                    }

                    // columns marked as collapsed have a width of zero.
                    if (dataGrisColumn.Visibility == Visibility.Collapsed)
                    {
                        columnWidth = 0;
                        columnMeasurement[col].ActualWidth = 0;
                    }
                }
            }
        }

        private void RealizeContainers(IEnumerable<int> realizeIndices)
        {
            realizeIndices = realizeIndices.OrderBy(it => it);
            IItemContainerGenerator generator = ItemContainerGenerator;
            ItemContainerGenerator containerGenerator = ItemContainerGenerator as ItemContainerGenerator;

            IEnumerable<GeneratorPosition> positions = realizeIndices.Select(generator.GeneratorPositionFromIndex)
                .Where(it => it.Index == -1 || it.Offset != 0);

            realizeIndices = positions
                .Select(generator.IndexFromGeneratorPosition);

            int lastIndex = int.MinValue;
            IDisposable lifetime = null;
            foreach (var index in realizeIndices)
            {
                // get the position of the child item
                var position = generator.GeneratorPositionFromIndex(index);

                // determine the mode that should be used to add children
                if (index > lastIndex + 1 || lifetime == null)
                {
                    if (lifetime != null)
                    {
                        // end the previous generating scope
                        lifetime.Dispose();
                    }

                    // start a new generating scope at the position of the child item.
                    lifetime = generator.StartAt(position, GeneratorDirection.Forward, allowStartAtRealizedItem: false);
                }

                // generate the child item
                var child = (UIElement)generator.GenerateNext(out bool newlyRealized);

                // add the child if required
                var addChild = newlyRealized || (IsRecycling && !InternalChildren.Contains(child));
                if (addChild)
                {
                    var generatorPos = generator.GeneratorPositionFromIndex(containerGenerator.IndexFromContainer(child));
                    if (generatorPos.Index < InternalChildren.Count)
                    {
                        InsertInternalChild(generatorPos.Index, child);
                    }
                    else
                    {
                        AddInternalChild(child);
                    }
                }

                // prepare the new child
                PrepareItemContainer(child);

                lastIndex = index;
            }

            // dispose of the lifetime object
            if (lifetime != null)
            {
                lifetime.Dispose();
            }
        }

        private void SetDataGridCellPanelWidth(IList children, double newWidth)
        {
            if (children.Count == 0 || !(children[0] is System.Windows.Controls.Primitives.DataGridColumnHeader) || ParentDataGrid.CellsPanelActualWidth.IsClose(newWidth))
            {
                return;
            }
            ParentDataGrid.CellsPanelActualWidth = newWidth;
        }

        private void TryInvalidateMeasurement(ColumnMeasurementState[] columnMeasurement, ref ColumnMeasurementState[] oldMeasurement)
        {
            if (oldMeasurement == null) return;
            if (columnMeasurement.Length != oldMeasurement.Length)
            {
                oldMeasurement = null;
                return;
            }
            var comparer = ColumnMeasurementState.StateComparer;
            for (var i = 0; i < columnMeasurement.Length; i++)
            {
                // if the changes are "deeper", changes happening in the DataGrisColumn, e.g. sorting, the count and sorting of the elements does not change.
                // at least not until the column is measured and realized and in case the items have changed the UI is not measured anyway
                // so here the measurements is just unnecessary.
                if (!comparer.Equals(columnMeasurement[i], oldMeasurement[i]))
                {
                    oldMeasurement = null;
                    return;
                }
            }
        }

        private void UpdateColumnWidth(UIElement cell, DataGridColumn column, ColumnMeasurementState[] columnMeasurement, int col, ColumnMeasurementState[] oldMeasurement)
        {
            if (cell != null && column.Width.IsAuto)
            {
                var realWidth = cell.DesiredSize.Width;

                if (!double.IsNaN(column.MinWidth) && realWidth < column.MinWidth)
                {
                    realWidth = column.MinWidth;
                }

                if (!double.IsNaN(column.MaxWidth) && realWidth > column.MaxWidth)
                {
                    realWidth = column.MaxWidth;
                }

                if (columnMeasurement[col].ActualWidth < realWidth)
                {
                    columnMeasurement[col].ActualWidth = realWidth;

                    // The column became broader than in the previous measurement,
                    // so the cell panels need to be re-measured.
                    if (oldMeasurement != null && oldMeasurement.Length > col && oldMeasurement[col].ActualWidth < realWidth)
                    {
                        ParentDataGrid.InvalidateCellsPanelsMeasure();
                    }
                }
            }
        }

        private bool UpdateConstraintsAndMeasureCell(Size constraint, UIElement cell, bool isHeader, DataGridColumn column, int col, int row, ColumnMeasurementState[] columnMeasurement, bool[] hasBeenMeasured)
        {
            if (cell is DataGridColumnHeader header)
            {
                isHeader = true;

                // update header coordinate in the DataGridColumnHeader cell for use in XAML styling.
                if (column.IsFrozen)
                {
                    header.IsLastRow = true;
                    header.IsFirstRow = true;
                    header.IsLastColumn = true;
                    header.IsFirstColumn = ParentStandardDataGrid?.RowHeaderActualWidth == 0 || ParentStandardDataGrid?.HeadersVisibility != DataGridHeadersVisibility.All;
                }
                else
                {
                    header.IsFirstColumn = (col == ParentDataGrid.FrozenColumnCount) && (ParentStandardDataGrid?.RowHeaderActualWidth == 0 || ParentStandardDataGrid?.HeadersVisibility != DataGridHeadersVisibility.All);
                    header.IsFirstRow = row == 0;
                    header.IsLastColumn = col == columnMeasurement.Length - 1;
                    header.IsLastRow = row == rowMeasurement.Length - 1;
                }
                if (!double.IsNaN(ParentDataGrid.ColumnHeaderRowHeight) && constraint.Height > (ParentDataGrid.ColumnHeaderRowHeight))
                {
                    constraint.Height = (ParentDataGrid.ColumnHeaderRowHeight);
                }
                else if (!double.IsNaN(ParentDataGrid.ColumnHeaderHeight) && constraint.Height > ParentDataGrid.ColumnHeaderHeight)
                {
                    constraint.Height = ParentDataGrid.ColumnHeaderHeight;
                }
            }

            // measure the cell with the specified column width and maximum height
            cell.Measure(constraint);
            hasBeenMeasured[col] = true;
            return isHeader;
        }

        private void UpdateRowMeasurement(int row, UIElement cell, bool isHeader, DataGridColumn column, bool distributeRowHeight, double totalRowHeight)
        {
            // read the height from the measurement
            rowMeasurement[row] = Math.Max(rowMeasurement[row], cell != null ? cell.DesiredSize.Height : 0);

            // In case the column has headers fixed to a specific height, adapt the row's measurement for the headers.
            if (isHeader && !double.IsNaN(ParentDataGrid.ColumnHeaderRowHeight) && column.Visibility != Visibility.Collapsed)
            {
                rowMeasurement[row] = ParentDataGrid.ColumnHeaderRowHeight;
            }

            if (!isHeader && column.Visibility != Visibility.Collapsed)
            {
                // do not modify row heights of collapsed columns
                if (distributeRowHeight && !double.IsNaN(totalRowHeight))
                {
                    rowMeasurement[row] = totalRowHeight / rowMeasurement.Length;
                    var dc = cell as System.Windows.Controls.DataGridCell;
                    if (dc != null)
                    {
                        dc.Height = rowMeasurement[row];
                    }
                }
                else
                {
                    if (!double.IsNaN(ParentDataGrid.RowHeight))
                    {
                        rowMeasurement[row] = ParentDataGrid.RowHeight;
                    }
                    else if (!double.IsNaN(ParentDataGrid.MinRowHeight))
                    {
                        rowMeasurement[row] = Math.Max(rowMeasurement[row], ParentDataGrid.MinRowHeight);
                    }
                }
            }
        }

        private double UpdateTotalRowHeight(bool isHeader, double totalHeight)
        {
            // update the total row height based upon the data grid' defined properties
            if (!isHeader)
            {
                if (!double.IsNaN(ParentDataGrid.MinRowHeight) && ParentDataGrid.MinRowHeight > totalHeight)
                {
                    totalHeight = ParentDataGrid.MinRowHeight;
                }

                if (parentDataGridRow != null && !double.IsNaN(parentDataGridRow.Height) && parentDataGridRow.Height > totalHeight)
                {
                    totalHeight = parentDataGridRow.Height;
                }
                else if (!double.IsNaN(ParentDataGrid.RowHeight) && ParentDataGrid.RowHeight > totalHeight)
                {
                    totalHeight = ParentDataGrid.RowHeight;
                }
            }
            else
            {
                // ensure that all header rows have a specified height
                if (!double.IsNaN(ParentDataGrid.ColumnHeaderRowHeight) && totalHeight < ParentDataGrid.ColumnHeaderRowHeight * ParentDataGrid.CurrentHeaderRowCount)
                {
                    totalHeight = ParentDataGrid. ColumnHeaderRowHeight * ParentDataGrid.CurrentHeaderRowCount;

                    for (int rowIdx = 0; rowIdx < rowMeasurement.Length; rowIdx++)
                    {
                        if (rowMeasurement[rowIdx].IsClose(0) && !double.IsNaN(ParentDataGrid.ColumnHeaderRowHeight))
                        {
                            rowMeasurement[rowIdx] = ParentDataGrid.ColumnHeaderRowHeight;
                        }
                    }
                }
                else if (!double.IsNaN(ParentDataGrid.ColumnHeaderHeight))
                {
                    // Sometimes the bottom row does not have a cell, in that case extend it to
                    // fill the header and make sure that we have the correct total height.
                    {
                        if (totalHeight < ParentDataGrid.ColumnHeaderHeight)
                        {
                            rowMeasurement[rowMeasurement.Length - 1] += ParentDataGrid.ColumnHeaderHeight - totalHeight;
                        }
                    }
                    totalHeight = ParentDataGrid.ColumnHeaderHeight;
                }
            }

            return totalHeight;
        }

        private List<DataGridColumn> VirtualizeCells(Size constraint, ColumnMeasurementState[] columnMeasurement, DataGridColumn[,] columnMatrix, double offset, double viewPortWidth, ColumnMeasurementState[] oldMeasurement)
        {
            // Determine what child indices need to be realized and which ones need to be virtualized.
            DetermineVirtualizationIndices(constraint, columnMeasurement, columnMatrix, offset, viewPortWidth, oldMeasurement, out var realizeIndices, out var virtualizeIndices, out var invisibleColumns);

            // virtualize those child indices
            VirtualizeContainers(virtualizeIndices);

            // realize the child indices
            RealizeContainers(realizeIndices);

            return invisibleColumns;
        }

        private void VirtualizeContainers(IEnumerable<int> virtualizeIndices)
        {
            // get the item container generator
            var generator = ItemContainerGenerator;

            // virtualize the set of contiguous ranges of children elements
            foreach (var range in Partition(virtualizeIndices.Where(it => generator.GeneratorPositionFromIndex(it).Offset == 0), reverse: true))
            {
                // determine generator position for the child item
                var positionStart = generator.GeneratorPositionFromIndex(range.StartIndex);

                if (IsVirtualizing && IsRecycling)
                {
                    // determine the index of the generator
                    var generatorIndex = positionStart.Index;

                    // recycle containers that are no longer within the viewport
                    ((IRecyclingItemContainerGenerator)generator).Recycle(positionStart, range.Count);

                    // remove children we may have for this range
                    RemoveInternalChildRange(generatorIndex, range.Count);
                }
                else
                {
                    // remove children we may have for this range
                    RemoveInternalChildRange(positionStart.Index, range.Count);

                    // remove container
                    generator.Remove(positionStart, range.Count);
                }
            }
        }

        /// <summary>
        /// Defines a range of sequential values.
        /// </summary>
        [DebuggerDisplay("{StartIndex}|{Count}")]
        internal struct Range
        {
            public int StartIndex;
            public int Count;
            public Range(int startIndex, int count)
            {
                StartIndex = startIndex;
                Count = count;
            }
        }

        /// <summary>
        /// Defines a range of generator positions.
        /// </summary>
        internal struct GeneratorRange
        {
            public GeneratorPosition Position;
            public int Count;


            public GeneratorRange(GeneratorPosition position, int count)
            {
                Position = position;
                Count = count;
            }
        }

        protected internal struct ColumnMeasurementState
        {
            internal static IEqualityComparer<ColumnMeasurementState> StateComparer { get; } = new ColumnMeasurementStateComparer();
            public double ActualWidth;
            public double MaxWidth;
            public double MinWidth;
            public DataGridLength Width;

            public override bool Equals(object obj)
            {
                if (obj is ColumnMeasurementState)
                {
                    ColumnMeasurementState o = (ColumnMeasurementState)obj;
                    if (StateComparer.Equals(this, o))
                    {
                        return o.ActualWidth == ActualWidth;
                    }
                }

                return false;
            }

            public override int GetHashCode()
            {
                var hash = StateComparer.GetHashCode(this);
                hash *= 397;
                hash += ActualWidth.GetHashCode();
                return hash;
            }
        }

        private class ColumnMeasurementStateComparer : IEqualityComparer<ColumnMeasurementState>
        {
            public bool Equals(ColumnMeasurementState x, ColumnMeasurementState y)
            {
                return x.MaxWidth == y.MaxWidth && x.MinWidth == y.MinWidth && x.Width == y.Width;
            }

            public int GetHashCode(ColumnMeasurementState obj)
            {
                var hash = obj.MinWidth.GetHashCode();
                hash *= 397;
                hash += obj.MaxWidth.GetHashCode();
                hash *= 397;
                hash += obj.Width.GetHashCode();
                return hash;
            }
        }
    }
}

/*
 * Extends the WPF DataGridRow so one row can hold several stacked lines of given heights. Code in
 * the assembly sets RowHeights, and its change callback does the rest of the work. If the new
 * array differs in content from the old one, the callback publishes CurrentRowCount. It then
 * builds RowBackgrounds, which pairs each line height with a brush drawn in turn from
 * RowBackgroundBrushes. Bands are built only when there is more than one height, the owning
 * DataGrid is found and brushes are set. The row also carries an attached IsMouseOverRowHeader
 * flag, an assembly-set CellsPanel that can have its measure invalidated, and a DataGridCellsPanel
 * as its default items panel.
 */
using Ixtera.GARVEREN.Extensions.Wpf;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    [TemplatePart(Name = CellsPresenterPartName, Type = typeof(DataGridCellsPresenter))]
    public class DataGridRow : System.Windows.Controls.DataGridRow
    {
        private const string CellsPresenterPartName = "PART_CellsPresenter";
        /// <summary>
        /// Found in OnApplyTemplate; stays null when the template has no DataGridCellsPresenter
        /// named PART_CellsPresenter.
        /// </summary>
        private DataGridCellsPresenter cellsPresenter;
        /// <summary>
        /// Cache behind ParentDataGrid. It is filled on the first lookup that succeeds and is never
        /// cleared. A failed lookup is not cached, so the search runs again next time.
        /// </summary>
        private System.Windows.Controls.DataGrid parentDataGrid;

        public static readonly DependencyProperty IsMouseOverRowHeaderProperty =
            DependencyProperty.RegisterAttached("IsMouseOverRowHeader", typeof(bool), typeof(DataGridRow), new PropertyMetadata(false));

        /// <summary>
        /// The default is one shared empty array. The dependency property compares arrays by
        /// reference, so the callback runs whenever a new array instance is set, even one with
        /// equal contents.
        /// </summary>
        protected static readonly DependencyPropertyKey RowHeightsPropertyKey =
            DependencyProperty.RegisterReadOnly("RowHeights", typeof(double[]), typeof(DataGridRow), new PropertyMetadata(new double[] { }, OnRowHeightsChanged));

        protected static readonly DependencyPropertyKey CurrentRowCountPropertyKey =
            DependencyProperty.RegisterReadOnly("CurrentRowCount", typeof(int), typeof(DataGridRow), new PropertyMetadata(0));
        public static readonly DependencyProperty CurrentRowCountProperty = CurrentRowCountPropertyKey.DependencyProperty;

        public static readonly DependencyProperty RowBackgroundBrushesProperty =
            DependencyProperty.Register("RowBackgroundBrushes", typeof(Brush[]), typeof(DataGridRow), new PropertyMetadata(null));

        protected static readonly DependencyPropertyKey RowBackgroundsPropertyKey =
            DependencyProperty.RegisterReadOnly("RowBackgrounds", typeof(DataGridRowBackground[]), typeof(DataGridRow), new PropertyMetadata(null));
        public static readonly DependencyProperty RowBackgroundsProperty = RowBackgroundsPropertyKey.DependencyProperty;

        public static readonly DependencyProperty RowHeightsProperty = RowHeightsPropertyKey.DependencyProperty;

        static DataGridRow()
        {
            // Makes DataGridCellsPanel the default ItemsPanel for this row type, in place of the
            // inherited default.
            FrameworkElementFactory factoryNew = new FrameworkElementFactory(typeof(DataGridCellsPanel));

            ItemsPanelProperty.OverrideMetadata(
                typeof(DataGridRow),
                new FrameworkPropertyMetadata(new ItemsPanelTemplate(factoryNew))
            );
        }

        /// <summary>
        /// Set from inside the assembly. InvalidateCellsPanelMeasure does nothing while it is null.
        /// </summary>
        public UIElement CellsPanel { get; protected internal set; }

        public int CurrentRowCount
        {
            get => (int) GetValue(CurrentRowCountProperty);
            private set => SetValue(CurrentRowCountPropertyKey, value);
        }

        public Brush[] RowBackgroundBrushes
        {
            get => (Brush[]) GetValue(RowBackgroundBrushesProperty);
            set => SetValue(RowBackgroundBrushesProperty, value);
        }

        public DataGridRowBackground[] RowBackgrounds
        {
            get => (DataGridRowBackground[]) GetValue(RowBackgroundsProperty);
            private set => SetValue(RowBackgroundsPropertyKey, value);
        }

        public double[] RowHeights
        {
            get => (double[]) GetValue(RowHeightsProperty);
            protected internal set => SetValue(RowHeightsPropertyKey, value);
        }

        /// <summary>
        /// Gets the value of the IsMouseOverRowHeader attached property
        /// </summary>
        /// <param name="element">Object containing the property</param>
        [AttachedPropertyBrowsableForType(typeof(System.Windows.Controls.DataGridRow))]
        public static bool GetIsMouseOverRowHeader(DependencyObject element)
        {
            return (bool) element.GetValue(IsMouseOverRowHeaderProperty);
        }

        /// <summary>
        /// Sets the value of the IsMouseOverRowHeader attached property
        /// </summary>
        /// <param name="element">Object containing the property</param>
        /// <param name="value">New value</param>
        [AttachedPropertyBrowsableForType(typeof(System.Windows.Controls.DataGridRow))]
        public static void SetIsMouseOverRowHeader(DependencyObject element, bool value)
        {
            element.SetValue(IsMouseOverRowHeaderProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            cellsPresenter = this.GetTemplateChild(CellsPresenterPartName) as DataGridCellsPresenter;
        }

        protected internal void InvalidateCellsPanelMeasure()
        {
            if (CellsPanel != null)
            {
                CellsPanel.InvalidateMeasure();
            }
        }

        private System.Windows.Controls.DataGrid ParentDataGrid
        {
            get { return parentDataGrid ?? (parentDataGrid = this.FindAncestor<System.Windows.Controls.DataGrid>()); }
        }

        /// <summary>
        /// Invoked when the Row height changes
        /// </summary>
        private static void OnRowHeightsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataGridRow row = d as DataGridRow;
            double[] newRowHeights = e.NewValue as double[];
            double[] oldRowHeights = e.OldValue as double[];
            if (row == null || newRowHeights == null)
            {
                return;
            }

            // Returns early when an array with equal contents is set, so CurrentRowCount and
            // RowBackgrounds are not rebuilt for the same heights.
            if (oldRowHeights != null &&
                newRowHeights.SequenceEqual(oldRowHeights))
            {
                return;
            }

            row.CurrentRowCount = newRowHeights.Length;
            System.Windows.Controls.DataGrid parentGrid = row.ParentDataGrid;

            // A single line, or none, gets no bands, and RowBackgrounds becomes null. By contrast,
            // a missing grid or missing brushes below yield an empty array.
            if (newRowHeights.Length <= 1)
            {
                row.RowBackgrounds = null;
                return;
            }

            List<DataGridRowBackground> rowBackgrounds = new List<DataGridRowBackground>(newRowHeights.Length);
            // When there are fewer brushes than heights, the brushes cycle. Heights [20, 30, 25]
            // with brushes [A, B] give (20,A), (30,B), (25,A). Brushes beyond the number of
            // heights are ignored.
            if (parentGrid != null &&
                row.RowBackgroundBrushes != null &&
                row.RowBackgroundBrushes.Length > 0)
            {
                var heightsEnumerator = newRowHeights.GetEnumerator();
                var brushEnumerator = row.RowBackgroundBrushes.GetEnumerator();
                while (heightsEnumerator.MoveNext())
                {
                    if (!brushEnumerator.MoveNext())
                    {
                        // Reset followed by MoveNext rewinds to the first brush. The Length > 0
                        // check above guarantees that this MoveNext succeeds.
                        brushEnumerator.Reset();
                        brushEnumerator.MoveNext();
                    }
                    rowBackgrounds.Add(new DataGridRowBackground((double) heightsEnumerator.Current, (Brush) brushEnumerator.Current));
                }
            }
            row.RowBackgrounds = rowBackgrounds.ToArray();
        }
    }

    /// <summary>
    /// Immutable pairing of one line's height with the brush painted behind that line.
    /// </summary>
    public class DataGridRowBackground
    {
        public DataGridRowBackground(double height, Brush background)
        {
            Background = background;
            Height = height;
        }

        public Brush Background { get; }

        public double Height { get; }
    }
}

#region using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Ixtera.GARVEREN.Controls.Utilities;
using Ixtera.GARVEREN.Events;
using Ixtera.GARVEREN.Extensions.Wpf;
using MatrixHelper = Ixtera.GARVEREN.Controls.Utilities.MatrixHelper;

#endregion

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents a control that displays data in a customizable grid.
    /// This class inherits from the <see cref="System.Windows.Controls.DataGrid"/> class. However, some of its behavior concepts do no longer apply
    /// and direct concepts were changed because of the custom scope of GARVEREN. Documenting all changes to the original DataGrid-behavior is not
    /// possible in this document.
    /// <para />
    /// Always bind the <i>MaxNumberOfSelectableItems</i> property to <i>MaxNumberOfSelectableItemsProperty</i> of the corresponding viewmodel as well
    /// chancing this property's value internally. For example, if the DataGrid shows the contents of a chart which is able to display only four curves
    /// in total you would need to bind the maximum of selectable items onto this number. All out-of-bound selections will be removed from the
    /// <see cref="SelectedItems"/> instantly to meet the condition.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [TemplatePart(Name = DataGrid.ScrollViewerTemplateName, Type = typeof(ScrollViewer))]
    public class DataGrid : System.Windows.Controls.DataGrid
    {
        #region Constants

        private const string ScrollViewerTemplateName = "PART_ScrollViewer";
        private const string ItemsPanelPartName = "PART_RowsPresenter";

        #endregion

        #region Fields

        private readonly PropertyChangeNotifierCollection columnVisibilityNotifiers = new PropertyChangeNotifierCollection();
        private readonly PropertyChangeNotifierCollection displayStateNotifiers = new PropertyChangeNotifierCollection();

        private readonly object matrixBuildLock = new object();

        private readonly object previousSelectionSyncRoot = new object();

        private KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[,] columnMatrix;

        private bool hasColumnDisplayChanges;

        private bool isSelectionUpdating;

        private FrameworkElement PART_ColumnPicker;

        private bool preventNextSelectedItemReset;

        private List<object> previousSelection;

        private ScrollViewer scrollHost;

        private bool suppressColumnDisplayChange;

        private bool viewportWidthChangeNotificationPending;

        private DataGridColumn[,] visibleColumnMatrix;

        #endregion

        #region Static Fields

        /// <summary>
        /// Identifies the <i>ActualHeaderHeightProperty</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of '0' when its not set by the user.</remarks>
        public static readonly DependencyProperty ActualHeaderHeightProperty;

        /// <summary>
        /// Identifies the <i>ColumnHeaderRowHeight</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'NaN' when its not set by the user.</remarks>
        public static readonly DependencyProperty ColumnHeaderRowHeightProperty = DependencyProperty.Register(
            "ColumnHeaderRowHeight",
            typeof(double),
            typeof(DataGrid),
            new PropertyMetadata(double.NaN));

        /// <summary>
        /// Identifies the <i>ColumnPickerCommand</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'null' when its not set by the user.</remarks>
        public static readonly DependencyProperty ColumnPickerCommandProperty = DependencyProperty.Register(
            "ColumnPickerCommand",
            typeof(ICommand),
            typeof(DataGrid),
            new PropertyMetadata(default(ICommand)));

        /// <summary>
        /// Identifies the <i>ColumnPickerHeader</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'null' when its not set by the user.</remarks>
        public static readonly DependencyProperty ColumnPickerHeaderProperty = DependencyProperty.Register(
            "ColumnPickerHeader",
            typeof(string),
            typeof(DataGrid),
            new FrameworkPropertyMetadata(default(string)));

        /// <summary>
        /// Identifies the <i>ColumnReplacerHeader</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'null' when its not set by the user.</remarks>
        public static readonly DependencyProperty ColumnReplacerHeaderProperty = DependencyProperty.Register(
            "ColumnReplacerHeader",
            typeof(string),
            typeof(DataGrid),
            new FrameworkPropertyMetadata(default(string)));

        /// <summary>
        /// Identifies the <i>ContentType</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of <i>'MultiLine'</i> when its not set by the user.</remarks>
        public static readonly DependencyProperty ContentTypeProperty = DependencyProperty.Register(
            "ContentType",
            typeof(DataGridContentType),
            typeof(DataGrid),
            new PropertyMetadata(DataGridContentType.MultiLine));

        /// <summary>
        /// Identifies the <i>CurrentHeaderRowCountPropertyKey</i> dependency property.
        /// </summary>
        /// <remarks><b>Visibility Protection</b> This property is meant for internal use and can therefore not be declared public.</remarks>
        protected static readonly DependencyPropertyKey CurrentHeaderRowCountPropertyKey;

        /// <summary>
        /// Identifies the <i>DistributeRowHeight</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'False' when its not set by the user.</remarks>
        public static readonly DependencyProperty DistributeRowHeightProperty = DependencyProperty.Register(
            "DistributeRowHeight",
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <i>IsColumnPickerEnabled</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'True' when its not set by the user.</remarks>
        public static readonly DependencyProperty IsColumnPickerEnabledProperty = DependencyProperty.Register(
            "IsColumnPickerEnabled",
            typeof(bool),
            typeof(DataGrid),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the <i>IsColumnReplacerEnabled</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'True' when its not set by the user.</remarks>
        public static readonly DependencyProperty IsColumnReplacerEnabledProperty = DependencyProperty.Register(
            "IsColumnReplacerEnabled",
            typeof(bool),
            typeof(DataGrid),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the <i>IsHeaderEnabled</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'True' when its not set by the user.</remarks>
        public static readonly DependencyProperty IsHeaderEnabledProperty = DependencyProperty.Register(
            "IsHeaderEnabled",
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <i>IsMouseRightButtonEnabled</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'True' when its not set by the user.</remarks>
        public static readonly DependencyProperty IsMouseRightButtonEnabledProperty = DependencyProperty.Register(
            "IsMouseRightButtonEnabled",
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <i>MaxHeaderRowCount</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of '1' when its not set by the user.</remarks>
        public static readonly DependencyProperty MaxHeaderRowCountProperty = DependencyProperty.Register(
            "MaxHeaderRowCount",
            typeof(int),
            typeof(DataGrid),
            new PropertyMetadata(1, null, OnCoerceMaximumHeaderRowCountChanged));

        /// <summary>
        /// Identifies the <i>MaxNumberOfSelectableItems</i> dependency property.
        /// </summary>
        /// <remarks>This property may be declared null which is interpreted as an unlimited number of selectable items.</remarks>
        public static readonly DependencyProperty MaxNumberOfSelectableItemsProperty = DependencyProperty.Register(
            "MaxNumberOfSelectableItems",
            typeof(int?),
            typeof(DataGrid),
            new FrameworkPropertyMetadata(null, OnMaxNumberOfSelectableItemsPropertyChanged));

        /// <summary>
        /// Identifies the <i>CurrentHeaderRowCount</i> dependency property.
        /// </summary>
        public static readonly DependencyProperty CurrentHeaderRowCountProperty;

        /// <summary>
        /// Identifies the <i>CellsPanelActualWidth</i> dependency property.
        /// </summary>
        internal static readonly DependencyProperty CellsPanelActualWidthProperty;

        /// <summary>
        /// Identifies the <i>HorizontalScrollOffsetProperty</i> dependency property.
        /// </summary>
        internal static readonly DependencyProperty HorizontalScrollOffsetProperty;

        /// <summary>
        /// Internal backing field for the <see cref="ActualHeaderHeightProperty"/> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of '0' when its not set by the user.</remarks>
        internal static readonly DependencyPropertyKey ActualHeaderHeightPropertyKey = DependencyProperty.RegisterReadOnly(
            "ActualHeaderHeight",
            typeof(double),
            typeof(DataGrid),
            new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <i>RestoreSortOrderOnItemsSourceChangeProperty</i> dependency property.
        /// </summary>
        /// <remarks>When set to 'True' this property will maintain a column's sort state regardless if items
        /// are added, removed or replaced. It will be 'False' (default) when not set.</remarks>
        internal static readonly DependencyProperty RestoreSortOrderOnItemsSourceChangeProperty = DependencyProperty.Register(
            "RestoreSortOrderOnItemsSourceChange",
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <i>NonFrozenColumnsViewportHorizontalOffsetPropertyKey</i> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey NonFrozenColumnsViewportHorizontalOffsetPropertyKey;

        private static readonly PropertyMetadata baseIsSynchronizedWithCurrentItemMetaData;

        private static readonly PropertyMetadata baseSelectedItemMetaData;

        private static readonly PropertyMetadata baseSelectionUnitMetadata;

        /// <summary>
        /// Identifies the <i>NonFrozenColumnsViewportHorizontalOffsetProperty</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of '0' when its not set by the user.</remarks>
        public static readonly DependencyProperty NonFrozenColumnsViewportHorizontalOffsetProperty;

        /// <summary>
        /// Identifies the <i>NoSearchResultFoundText</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'null' when its not set by the user.</remarks>
        public static readonly DependencyProperty NoSearchResultFoundTextProperty = DependencyProperty.Register(
            "NoSearchResultFoundText",
            typeof(string),
            typeof(DataGrid),
            new FrameworkPropertyMetadata(default(string)));

        /// <summary>
        /// Identifies the <i>PreventSelectionResetProperty</i> dependency property.
        /// </summary>
        /// <remarks>When set to 'True' this property will maintain the current selection of the DataGrid, changing
        /// the <i>SelectionUnit</i> and vice-versa. It will be 'False' (default) when not set.</remarks>
        public static readonly DependencyProperty PreventSelectionResetProperty = DependencyProperty.Register(
            "PreventSelectionReset",
            typeof(bool),
            typeof(DataGrid),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <i>SearchTextWatermark</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of 'null' when its not set by the user.</remarks>
        public static readonly DependencyProperty SearchTextWatermarkProperty = DependencyProperty.Register(
            "SearchTextWatermark",
            typeof(string),
            typeof(DataGrid),
            new FrameworkPropertyMetadata(default(string)));

        /// <summary>
        /// Identifies the <i>SelectionState</i> dependency property.
        /// </summary>
        /// <remarks>This property has a predefined value of <i>'State2'</i> when its not set by the user.</remarks>
        public static readonly DependencyProperty SelectionStateProperty = DependencyProperty.Register(
            "SelectionState",
            typeof(SelectionStateType),
            typeof(DataGrid),
            new PropertyMetadata(SelectionStateType.State2));

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Static ctor.
        /// </summary>
        static DataGrid()
        {
            Type dataGridType = typeof(DataGrid);
            DefaultStyleKeyProperty.OverrideMetadata(dataGridType, new FrameworkPropertyMetadata(dataGridType));

            // We want to overwrite the coercion callback of the base property in order to allow only between cell and row selection.
            baseSelectionUnitMetadata = SelectionUnitProperty.GetMetadata(typeof(System.Windows.Controls.DataGrid));
            SelectionUnitProperty.OverrideMetadata(
                dataGridType,
                new FrameworkPropertyMetadata(OnSelectionUnitChanged, OnCoerceSelectionUnit));
            baseSelectedItemMetaData = SelectedItemProperty.GetMetadata(typeof(System.Windows.Controls.DataGrid));
            SelectedItemProperty.OverrideMetadata(
                dataGridType,
                new FrameworkPropertyMetadata(OnSelectedItemChanged, OnCoerceSelectedItem));

            // The GARVEREN DataGrid only allows to select one row entity at a time hence overwrite the coercion callback of the IsSynchronizedWithCurrentItemProperty
            // where we want to enforce a negative value in order to avoid CurrentItem issues in the grids' collection when multiple items are selected.
            baseIsSynchronizedWithCurrentItemMetaData = IsSynchronizedWithCurrentItemProperty.GetMetadata(typeof(System.Windows.Controls.DataGrid));
            IsSynchronizedWithCurrentItemProperty.OverrideMetadata(
                dataGridType,
                new FrameworkPropertyMetadata(null, OnCoerceIsSynchronizedWithCurrentItem));

            SelectionModeProperty.OverrideMetadata(dataGridType, new FrameworkPropertyMetadata(OnSelectionModeChanged));

            var itemsPanelFactory = new FrameworkElementFactory(typeof(DataGridRowsPresenter));
            itemsPanelFactory.SetValue(NameProperty, ItemsPanelPartName);
            ItemsPanelProperty.OverrideMetadata(dataGridType, new FrameworkPropertyMetadata(new ItemsPanelTemplate(itemsPanelFactory)));

            ActualHeaderHeightProperty = ActualHeaderHeightPropertyKey.DependencyProperty;

            CellsPanelActualWidthProperty = DependencyProperty.Register(
                "CellsPanelActualWidth",
                typeof(double),
                typeof(DataGrid),
                new FrameworkPropertyMetadata(0.0));

            HorizontalScrollOffsetProperty = DependencyProperty.Register(
                "HorizontalScrollOffset",
                typeof(double),
                typeof(DataGrid),
                new FrameworkPropertyMetadata(0.0));

            NonFrozenColumnsViewportHorizontalOffsetPropertyKey = DependencyProperty.RegisterReadOnly(
                "NonFrozenColumnsViewportHorizontalOffset",
                typeof(double),
                typeof(DataGrid),
                new PropertyMetadata(0D));
            NonFrozenColumnsViewportHorizontalOffsetProperty = NonFrozenColumnsViewportHorizontalOffsetPropertyKey.DependencyProperty;

            CurrentHeaderRowCountPropertyKey = DependencyProperty.RegisterReadOnly(
                "CurrentHeaderRowCount",
                typeof(int),
                typeof(DataGrid),
                new PropertyMetadata(1));
            CurrentHeaderRowCountProperty = CurrentHeaderRowCountPropertyKey.DependencyProperty;
        }

        /// <summary>
        /// Creates a new Instance of DataGrid
        /// </summary>
        public DataGrid()
        {
            SelectionChanged += OnSelectionChanged;
            Columns.CollectionChanged += OnColumnsChanged;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the actual header height of this DataGrid.
        /// </summary>
        public double ActualHeaderHeight
        {
            get
            {
                return (double)GetValue(ActualHeaderHeightProperty);
            }

            internal set
            {
                SetValue(ActualHeaderHeightPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets a value representing the header row height.
        /// This can be constraint variables - and the columns will match it.
        /// </summary>
        public double ColumnHeaderRowHeight
        {
            get
            {
                return (double)GetValue(ColumnHeaderRowHeightProperty);
            }

            set
            {
                SetValue(ColumnHeaderRowHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value containing the <i>ColumnPicker</i> command for this DataGrid.
        /// </summary>
        public ICommand ColumnPickerCommand
        {
            get
            {
                return (ICommand)GetValue(ColumnPickerCommandProperty);
            }

            set
            {
                SetValue(ColumnPickerCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value containing the <i>ColumnPicker</i> header for this DataGrid.
        /// </summary>
        public string ColumnPickerHeader
        {
            get
            {
                return (string)GetValue(ColumnPickerHeaderProperty);
            }

            set
            {
                SetValue(ColumnPickerHeaderProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the header of the column replacer.
        /// </summary>
        public string ColumnReplacerHeader
        {
            get
            {
                return (string)GetValue(ColumnReplacerHeaderProperty);
            }

            set
            {
                SetValue(ColumnReplacerHeaderProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the content type of this DataGrid.
        /// </summary>
        public DataGridContentType ContentType
        {
            get
            {
                return (DataGridContentType)GetValue(ContentTypeProperty);
            }

            set
            {
                SetValue(ContentTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets the row count of the current headers. This may differ if i.e. <see cref="MaxHeaderRowCount"/> is declared lower than the amount of rows.
        /// </summary>
        public int CurrentHeaderRowCount
        {
            get
            {
                return (int)GetValue(CurrentHeaderRowCountProperty);
            }

            private set
            {
                SetValue(CurrentHeaderRowCountPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the row heights shall be distributed to fit the overall DataGrid height.
        /// </summary>
        public bool DistributeRowHeight
        {
            get
            {
                return (bool)GetValue(DistributeRowHeightProperty);
            }

            set
            {
                SetValue(DistributeRowHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the <i>ColumnPicker</i> shall be available.
        /// </summary>
        public bool IsColumnPickerEnabled
        {
            get
            {
                return (bool)GetValue(IsColumnPickerEnabledProperty);
            }

            set
            {
                SetValue(IsColumnPickerEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the column replacer shall be available.
        /// </summary>
        public bool IsColumnReplacerEnabled
        {
            get
            {
                return (bool)GetValue(IsColumnReplacerEnabledProperty);
            }

            set
            {
                SetValue(IsColumnReplacerEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the header of the DataGrid is visible.
        /// </summary>
        public bool IsHeaderEnabled
        {
            get
            {
                return (bool)GetValue(IsHeaderEnabledProperty);
            }

            set
            {
                SetValue(IsHeaderEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the mouse right button belongs to the selection process.
        /// </summary>
        public bool IsMouseRightButtonEnabled
        {
            get
            {
                return (bool)GetValue(IsMouseRightButtonEnabledProperty);
            }

            set
            {
                SetValue(IsMouseRightButtonEnabledProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum amount of header rows when columns are moved.
        /// </summary>
        public int MaxHeaderRowCount
        {
            get
            {
                return (int)GetValue(MaxHeaderRowCountProperty);
            }

            set
            {
                SetValue(MaxHeaderRowCountProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of selectable items.
        /// </summary>
        public int? MaxNumberOfSelectableItems
        {
            get
            {
                return (int?)GetValue(MaxNumberOfSelectableItemsProperty);
            }

            set
            {
                SetValue(MaxNumberOfSelectableItemsProperty, value);
            }
        }

        /// <summary>
        /// Gets the horizontal offset of the <see cref="DataGridNonFrozenColumnsViewport"/> represented by this DataGrid if <see cref="FrozenColumnCount"/> is great than 0. This can be utilized for headers that are matched to the first non-frozen columns.
        /// </summary>
        public double NonFrozenColumnsViewportHorizontalOffset
        {
            get
            {
                return (double)GetValue(NonFrozenColumnsViewportHorizontalOffsetProperty);
            }

            internal set
            {
                SetValue(NonFrozenColumnsViewportHorizontalOffsetPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets a value containing the headermessage which will be shown if not matching data could be found.
        /// </summary>
        public string NoSearchResultFoundText
        {
            get
            {
                return (string)GetValue(NoSearchResultFoundTextProperty);
            }

            set
            {
                SetValue(NoSearchResultFoundTextProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the current selection state of the DataGrid will be kept at all times.
        /// </summary>
        public bool PreventSelectionReset
        {
            get
            {
                return (bool)GetValue(PreventSelectionResetProperty);
            }

            set
            {
                SetValue(PreventSelectionResetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value containing the headermessage for the search textfield watermark.
        /// </summary>
        public string SearchTextWatermark
        {
            get
            {
                return (string)GetValue(SearchTextWatermarkProperty);
            }

            set
            {
                SetValue(SearchTextWatermarkProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the selection state of this DataGrid.
        /// </summary>
        public SelectionStateType SelectionState
        {
            get
            {
                return (SelectionStateType)GetValue(SelectionStateProperty);
            }

            set
            {
                SetValue(SelectionStateProperty, value);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Builds the visual tree for the
        /// <see cref="System.Windows.Controls.DataGrid"/>
        /// when a new template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The AlternatingRowBackground, RowBackground and Background are taken from the application resources.
            AlternatingRowBackground = Application.Current.TryFindResource(@"GARVEREN_BG_S37") as Brush;
            RowBackground = Application.Current.TryFindResource(@"GARVEREN_BG_S03") as Brush;
            Background = Application.Current.TryFindResource(@"GARVEREN_BG_S03") as Brush;

            PART_ColumnPicker = GetTemplateChild(@"PART_ColumnPicker") as FrameworkElement;

            if (scrollHost != null)
            {
                scrollHost.SizeChanged -= OnScrollHostSizeChanged;
                BindingOperations.ClearBinding(this, HorizontalScrollOffsetProperty);
            }

            scrollHost = GetTemplateChild(ScrollViewerTemplateName) as ScrollViewer;
            if (scrollHost != null)
            {
                scrollHost.SizeChanged += OnScrollHostSizeChanged;
                SetBinding(HorizontalScrollOffsetProperty, new Binding("ContentHorizontalOffset"){ Source = scrollHost });
            }
        }

        /// <summary>
        /// Starts an aggregated column change batch which is completed on disposing
        /// <see cref="IDisposable"/> occurrance, e.g. in a using block. Every change to columns
        /// (display and visibility states) resulting in a column matrix rebuild will be delayed until
        /// the batch is disposed. Columns that will be told by their display state to move around
        /// the grid when changed are ignored afterall.
        /// </summary>
        public IDisposable StartColumnChange()
        {
            return StartColumnChange(true);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates or identifies the element that is used to display the specified item.
        /// </summary>
        /// <returns>
        /// Returns <see cref="DataGridRow"/>
        /// </returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new DataGridRow();
        }

        /// <summary>
        /// Resets <see cref="DataGridCellsPanel.SetColumnMeasurement"/> and <see cref="InvalidateCellsPanelsMeasure"/>.
        /// </summary>
        protected void InvalidateColumnMeasurement()
        {
            DataGridCellsPanel.SetColumnMeasurement(this, null);
            InvalidateCellsPanelsMeasure();
        }

        /// <summary>
        /// This member overrides
        /// <see cref="System.Windows.Controls.DataGrid.IsItemItsOwnContainerOverride"/>
        ///
        /// </summary>
        /// <param name="item">
        /// The item to check.
        /// </param>
        /// <returns>
        /// False if the item is not a DataGridRow, otherwise true.
        /// </returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is DataGridRow;
        }

        /// <summary>
        /// Called when the current cell changes; unselects all column headers.
        /// </summary>
        /// <param name="e">The Event data associated with this event.</param>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            UnselectHeader();
        }

        /// <summary>
        /// This member overrides
        /// <see cref="System.Windows.Controls.DataGrid.OnIsKeyboardFocusWithinChanged"/>
        ///
        /// </summary>
        /// <param name="e">
        ///
        /// </param>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);

            // If there's focus and the focused element is the DataGridRow and the selected items are not, then focus on the selected items.
            System.Windows.Controls.DataGridRow focusedRow = Keyboard.FocusedElement as System.Windows.Controls.DataGridRow;
            if (focusedRow != null)
            {
                if (SelectedItems.Count > 0)
                {
                    ScrollIntoView(SelectedItems[0]);
                    IInputElement c = ItemContainerGenerator?.ContainerFromItem(SelectedItems[0]) as IInputElement;
                    if (c != null)
                    {
                        Keyboard.Focus(c);
                    }
                }
                else
                {
                    focusedRow.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// This member overrides
        /// <see cref="ItemsControl.OnItemsSourceChanged"/>.
        /// </summary>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            lock (previousSelectionSyncRoot)
            {
                previousSelection = null;
            }

            RestoreSorting(oldValue, newValue);
            base.OnItemsSourceChanged(oldValue, newValue);
            RestoreColumnHeaderState(newValue);
        }

        /// <summary>
        /// This member overrides
        /// <see cref="System.Windows.Controls.DataGrid.OnKeyDown"/>
        ///
        /// </summary>
        /// <param name="e">
        /// The event data.
        /// </param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled"),
         System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary"),
          System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1503:MethodTooLong", Justification = "Refactoring task scheduled")]
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                case Key.Space:
                    HandleEnterOrSpace(e);
                    break;
                case Key.Up:
                case Key.Down:
                    OnArrowKeyDown(e);
                    break;
                case Key.A:
                    HandleCtrlA(e);
                    break;
                case Key.Tab:
                    HandleTab(e);
                    break;
            }

            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Preview of the key-down event.
        /// </summary>
        /// <param name="e">The Event data associated with this event.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            SetSelection(e);
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Preview of the left mouse button pressed.
        /// </summary>
        /// <param name="e">The Event data associated with this event.</param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            SetSelection(e);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// This member overrides
        /// <see cref="System.Windows.Controls.DataGrid.OnPreviewMouseRightButtonUp"/>
        ///
        /// </summary>
        /// <param name="e">
        ///
        /// </param>
        protected override void OnPreviewMouseRightButtonUp(MouseButtonEventArgs e)
        {
            e.Handled = !IsMouseRightButtonEnabled;
            base.OnPreviewMouseRightButtonUp(e);
        }

        /// <summary>
        /// This member overrides
        /// <see cref="System.Windows.Controls.DataGrid.OnSorting"/>
        ///
        /// </summary>
        /// <param name="eventArgs">
        ///
        /// </param>
        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            UnselectHeader();
            base.OnSorting(eventArgs);
        }

        #endregion

        #region Properties

        internal double CellsPanelActualWidth
        {
            get
            {
                return (double)GetValue(CellsPanelActualWidthProperty);
            }

            set
            {
                SetValue(CellsPanelActualWidthProperty, value);
            }
        }

        /// <summary>
        /// Holds a reference of the Columnheaderspresenter
        /// </summary>
        protected internal DataGridColumnHeadersPresenter ColumnHeadersPresenter { get; set; }

        internal DataGridColumn[,] ColumnMatrix
        {
            get
            {
                if (columnMatrix == null)
                {
                    BuildColumnMatrix();
                }

                return visibleColumnMatrix;
            }
        }

        internal double HorizontalScrollOffset
        {
            get
            {
                return (double)GetValue(HorizontalScrollOffsetProperty);
            }
        }

        internal bool RestoreSortOrderOnItemsSourceChange
        {
            get
            {
                return (bool)GetValue(RestoreSortOrderOnItemsSourceChangeProperty);
            }

            set
            {
                SetValue(RestoreSortOrderOnItemsSourceChangeProperty, value);
            }
        }

        #endregion

        #region Methods

        internal DataGridColumnHeader ColumnHeaderFromDisplayIndex(int displayIndex)
        {
            int columnIndex = ColumnIndexFromDisplayIndex(displayIndex);
            if (columnIndex != -1 && ColumnHeadersPresenter != null && ColumnHeadersPresenter.ItemContainerGenerator != null)
            {
                return (DataGridColumnHeader)ColumnHeadersPresenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
            }

            return null;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled"),
         System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Resulting Exception is irrelevant because its only about summing up columns.")]
        private int ColumnIndexFromDisplayIndex(int displayIndex)
        {
            int index = 0, displIndex = 0;
            try
            {
                return Columns.Select(it => new { index = index++, item = it })
                              .OrderBy(it => it.item.DisplayIndex)
                              .Select(it => new { index = it.index, displayIndex = displIndex++ })
                              .Where(it => it.displayIndex == displayIndex)
                              .Select(it => it.index)
                              .First();
            }
            catch
            {
                return -1;
            }
        }

        protected internal void InvalidateCellsPanelsMeasure()
        {
            if (ColumnHeadersPresenter != null)
            {
                ColumnHeadersPresenter.InvalidateCellsPanelMeasure();
            }

            bool hasRealizedRow = false;
            for (int i = 0; i < Items.Count; i++)
            {
                DependencyObject e = ItemContainerGenerator.ContainerFromIndex(i);
                if (e != null)
                {
                    hasRealizedRow = true;
                }
                else if (hasRealizedRow)
                {
                    break;
                }

                DataGridRow row = e as DataGridRow;
                if (row != null)
                {
                    row.InvalidateCellsPanelMeasure();
                }
            }
        }

        internal void MoveColumn(DataGridColumn column, DataGridColumnDisplayState desiredState)
        {
            if (column == null)
            {
                return;
            }

            DataGridColumnDisplayState currentState = DataGridColumnDisplayState.GetDisplayState(column);

            if (!ValidateColumnMove(desiredState, currentState))
            {
                return;
            }

            using (StartColumnChange())
            {
                int frozenColumnOffset = 1, rowOffset = 1;
                Func<DataGridColumnDisplayState, DataGridColumn, bool> columnPredicate = (state, col) => false, rowPredicate = (state, col) => false;

                // Find all columns that we need to translate.
                if (desiredState.Edge.IsHorizontal())
                {
                    HandleVerticalMove(desiredState, currentState, ref rowPredicate, ref rowOffset, ref columnPredicate);
                }
                else if (desiredState.RowIndex == 0 && desiredState.Edge != Edge.None)
                {
                    HandleHorizontalMove(desiredState, currentState, ref columnPredicate, ref frozenColumnOffset);
                }

                if (columnMatrix == null)
                {
                    BuildColumnMatrix();
                }

                if (columnMatrix == null)
                {
                    return;
                }

                // Update the indices of the columns.
                var columnsToTranslateIncrement = columnMatrix.Cast<KeyValuePair<DataGridColumn, DataGridColumnDisplayState>>().Where(it => it.Key != null && !it.Key.Equals(column)).ToList();
                foreach (DataGridColumnDisplayState state in columnsToTranslateIncrement.Where(it => columnPredicate(it.Value, it.Key)).Select(it => it.Value))
                {
                    state.ColumnIndex = state.ColumnIndex + frozenColumnOffset;
                }

                foreach (DataGridColumnDisplayState state in columnsToTranslateIncrement.Where(it => rowPredicate(it.Value, it.Key)).Select(it => it.Value))
                {
                    state.RowIndex = state.RowIndex + rowOffset;
                }

                // Update the state of the moved column.
                currentState.ColumnIndex = desiredState.ColumnIndex;
                currentState.RowIndex = desiredState.RowIndex;
                currentState.Index = desiredState.Index;
                if (desiredState.Index > -1)
                {
                    if (desiredState.Index >= Columns.Count)
                    {
                        desiredState.Index = Columns.Count - 1;
                    }

                    column.DisplayIndex = desiredState.Index;
                }
            }

            ForceColumnMatrixRebuild();
            InvalidateCellsPanelsMeasure();

            OnColumnReordered(new DataGridColumnEventArgs(column));
        }

        protected internal void OnColumnHeaderDragCompleted(DragCompletedEventArgs dragCompletedEventArgs)
        {
            base.OnColumnHeaderDragCompleted(dragCompletedEventArgs);
        }

        protected internal void OnColumnHeaderDragDelta(DragDeltaEventArgs e)
        {
            base.OnColumnHeaderDragDelta(e);
        }

        protected internal void OnColumnHeaderDragStarted(DragStartedEventArgs e)
        {
            base.OnColumnHeaderDragStarted(e);
        }

        protected internal void OnColumnReordered(DataGridColumnEventArgs dataGridColumnEventArgs)
        {
            InvalidateCellsPanelsMeasure();
            base.OnColumnReordered(dataGridColumnEventArgs);
        }

        protected internal void OnColumnReordering(DataGridColumnReorderingEventArgs e)
        {
            base.OnColumnReordering(e);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        internal IDisposable StartColumnChange(bool aggregateChanges)
        {
            return new ColumnChangeDisposable(this, aggregateChanges);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Necessary")]
        internal bool ValidateColumnMove(DataGridColumnDisplayState desiredState, DataGridColumnDisplayState currentState)
        {
            // It's not a valid action to drop the column onto itself
            // if it's the only column in the
            // row we're dropping it to (this action is useless)
            if (desiredState == currentState && GetRowCount(currentState.ColumnIndex) == 1)
            {
                return false;
            }

            // It's not a valid move operation to drop a column into the frozen area above, below or left of a frozen column.
            if (desiredState.ColumnIndex < FrozenColumnCount && (desiredState.Edge.IsHorizontal() || desiredState.Edge == Edge.Left))
            {
                return false;
            }

            // It's not a valid move operation when the desired column or row doesn't exist
            if (desiredState.ColumnIndex == -1 || desiredState.RowIndex == -1)
            {
                return false;
            }

            // It's not a valid move operation if all the preconditions are violated:
            // 1. the desired state (after) results to a horizontal column
            //    move operation
            // 2. the destination column is not the same as the source column
            // 3. the destination column is at maximum allowed row height
            if (desiredState.Edge.IsHorizontal() && desiredState.ColumnIndex != currentState.ColumnIndex && GetRowCount(desiredState.ColumnIndex, true) == MaxHeaderRowCount)
            {
                return false;
            }

            // It's not a valid move operation if all the preconditions are violated:
            // 1. from the source state (before)
            //    there's only one column in the source row
            // 2. the action is resulting in moving the column to the right
            // 3. this move is targeting the same column as the column desired
            if (desiredState.Edge == Edge.Right &&
                desiredState.ColumnIndex == currentState.ColumnIndex &&
                desiredState.RowIndex == 0 && desiredState.RowIndex == 0 &&
                GetRowCount(currentState.ColumnIndex) == 1)
            {
                return false;
            }

            // It's not a valid move operation if all the preconditions are violated:
            // 1. from the source state (before)
            //    there's only one column in the source row
            // 2. the action is resulting in moving the column to the left
            // 3. this move is targeting the column to the right of the one desired
            if (desiredState.Edge == Edge.Left &&
                desiredState.ColumnIndex == currentState.ColumnIndex + 1 &&
                desiredState.RowIndex == 0 && currentState.RowIndex == 0 &&
                GetRowCount(currentState.ColumnIndex) == 1)
            {
                return false;
            }

            // It's not a valid move operation if the action desired is to move up or down
            // on the same column but the dropp target is not the correct location which
            // should be the above or below one.
            if (desiredState.ColumnIndex == currentState.ColumnIndex && desiredState.Edge.IsHorizontal())
            {
                if (desiredState.RowIndex == currentState.RowIndex + 1 || desiredState.RowIndex == currentState.RowIndex)
                {
                    return false;
                }
            }

            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Refactoring task scheduled")]
        private static List<KeyValuePair<DataGridColumn, DataGridColumnDisplayState>> GetStatesList(Dictionary<DataGridColumn, DataGridColumnDisplayState> states, out int rowCount, out int columnCount, out KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[,] matrix)
        {
            List<KeyValuePair<DataGridColumn, DataGridColumnDisplayState>> list = states
                .OrderBy(it => it.Value.RowIndex)
                .ThenBy(it => it.Value.ColumnIndex)
                .ThenBy(it => it.Key.DisplayIndex)
                .ToList();

            // Pre-update any frozen columns if they have no column state.
            int frozenColumnIndex = 0;
            foreach (var frozen in list.Where(it => it.Key.IsFrozen && it.Value.ColumnIndex == -1))
            {
                // If a frozen column already exists, insert this column into this position.
                if (list.Any(it => it.Value.ColumnIndex == frozenColumnIndex))
                {
                    foreach (var subsequent in list.Where(it => it.Value.ColumnIndex >= frozenColumnIndex))
                    {
                        subsequent.Value.ColumnIndex++;
                    }
                }

                // Update the frozen column as the first column.
                frozen.Value.ColumnIndex = frozenColumnIndex;
                frozen.Value.RowIndex = 0;

                // Update which column index should be frozen.
                frozenColumnIndex++;
            }

            // Find max dimensions.
            columnCount = states.Values.Max(it => it.ColumnIndex) + 1;
            rowCount = states.Values.Max(it => it.RowIndex) + 1;
            matrix = new KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[rowCount, columnCount];

            // Put columns into correct positions.
            bool shouldReorderColumns = false;
            foreach (var kvp in list.Where(it => it.Value.ColumnIndex != -1 && it.Value.RowIndex != -1))
            {
                // Check to see that we're not overwriting existing entries.
                KeyValuePair<DataGridColumn, DataGridColumnDisplayState> existing = matrix[kvp.Value.RowIndex, kvp.Value.ColumnIndex];
                if (existing.Key != null)
                {
                    foreach (var subsequent in list.Where(it => it.Value.ColumnIndex >= existing.Value.ColumnIndex && it.Value.Index >= existing.Value.Index && !it.Key.Equals(existing.Key)))
                    {
                        subsequent.Value.ColumnIndex++;
                    }

                    shouldReorderColumns = true;
                    break;
                }

                matrix[kvp.Value.RowIndex, kvp.Value.ColumnIndex] = kvp;
            }

            // If we found that columns were being overwritten,
            // start over and fix the column state problems. This should never really happen
            // because an action has already been performed preventing this.
            if (shouldReorderColumns)
            {
                return GetStatesList(states, out rowCount, out columnCount, out matrix);
            }

            return list;
        }

        private static object OnCoerceIsSynchronizedWithCurrentItem(DependencyObject d, object basevalue)
        {
            if (baseIsSynchronizedWithCurrentItemMetaData != null && baseIsSynchronizedWithCurrentItemMetaData.CoerceValueCallback != null)
            {
                basevalue = baseIsSynchronizedWithCurrentItemMetaData.CoerceValueCallback(d, basevalue);
            }

            DataGridSelectionMode selectionMode = (DataGridSelectionMode)d.GetValue(SelectionModeProperty);
            int? maxNumberOfSelectableItems = d.GetValue(MaxNumberOfSelectableItemsProperty) as int?;

            if (selectionMode == DataGridSelectionMode.Extended)
            {
                if (!maxNumberOfSelectableItems.HasValue || maxNumberOfSelectableItems.Value > 1)
                {
                    basevalue = false;
                }
            }

            return basevalue;
        }

        private static object OnCoerceMaximumHeaderRowCountChanged(DependencyObject d, object basevalue)
        {
            int number = (int)basevalue;
            if (number < 1)
            {
                return 1;
            }

            return basevalue;
        }

        private static object OnCoerceSelectedItem(DependencyObject d, object basevalue)
        {
            if (baseSelectedItemMetaData != null && baseSelectedItemMetaData.CoerceValueCallback != null)
            {
                basevalue = baseSelectedItemMetaData.CoerceValueCallback(d, basevalue);
            }

            var dataGrid = d as DataGrid;
            if (dataGrid != null)
            {
                if (dataGrid.preventNextSelectedItemReset && basevalue == null)
                {
                    basevalue = DependencyProperty.UnsetValue;
                }

                dataGrid.preventNextSelectedItemReset = false;
            }

            return basevalue;
        }

        private static object OnCoerceSelectionUnit(DependencyObject d, object basevalue)
        {
            if (baseSelectionUnitMetadata != null && baseSelectionUnitMetadata.CoerceValueCallback != null)
            {
                basevalue = baseSelectionUnitMetadata.CoerceValueCallback(d, basevalue);
            }

            var dataGrid = d as DataGrid;
            if (dataGrid != null)
            {
                if (basevalue is DataGridSelectionUnit && dataGrid.PreventSelectionReset)
                {
                    var oldValue = (DataGridSelectionUnit)dataGrid.GetValue(SelectionUnitProperty);
                    var newValue = (DataGridSelectionUnit)basevalue;

                    if (oldValue == DataGridSelectionUnit.CellOrRowHeader && newValue == DataGridSelectionUnit.FullRow
                        || oldValue == DataGridSelectionUnit.FullRow && newValue == DataGridSelectionUnit.CellOrRowHeader)
                    {
                        dataGrid.StoreCurrentSelection();
                    }
                }
            }

            return basevalue;
        }

        private static void OnMaxNumberOfSelectableItemsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d as DataGrid;
            if (instance != null)
            {
                if (e.NewValue != null && instance.SelectedItems.Count > (int)e.NewValue)
                {
                    for (int i = instance.SelectedItems.Count - 1; i >= (int)e.NewValue && i >= 0; i--)
                    {
                        instance.SelectedItems.RemoveAt(i);
                    }
                }
            }

            d.CoerceValue(IsSynchronizedWithCurrentItemProperty);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "d")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters", MessageId = "e")]
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnSelectionModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(IsSynchronizedWithCurrentItemProperty);
        }

        private static void OnSelectionUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = (DataGridSelectionUnit)e.OldValue;
            var newValue = (DataGridSelectionUnit)e.NewValue;

            if (oldValue == DataGridSelectionUnit.CellOrRowHeader && newValue == DataGridSelectionUnit.FullRow
                || oldValue == DataGridSelectionUnit.FullRow && newValue == DataGridSelectionUnit.CellOrRowHeader)
            {
                var dataGrid = d as DataGrid;
                if (dataGrid != null)
                {
                    // Does NOT load the selection when PreventSelectionReset is false.
                    dataGrid.LoadCurrentSelection();
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Refactoring task scheduled"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled")]
        private void BuildColumnMatrix()
        {
            lock (matrixBuildLock)
            {
                Dictionary<DataGridColumn, DataGridColumnDisplayState> states = Columns.ToDictionary(it => it, DataGridColumnDisplayState.GetDisplayState);

                if (states.Count == 0)
                {
                    columnMatrix = new KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[0, 0];
                    visibleColumnMatrix = new DataGridColumn[0, 0];
                    return;
                }

                int rowCount, columnCount;
                KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[,] matrix;
                List<KeyValuePair<DataGridColumn, DataGridColumnDisplayState>> list = GetStatesList(states, out rowCount, out columnCount, out matrix);

                var bogus = list.Where(it => it.Value.ColumnIndex == -1 || it.Value.RowIndex == -1).ToList();
                if (bogus.Count > 0)
                {
                    if (rowCount == 0)
                    {
                        rowCount = 1;
                    }

                    columnCount = columnCount + bogus.Count;

                    var columnBogusMatrix = new KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[rowCount, columnCount];

                    MatrixHelper.CopyTo(matrix, columnBogusMatrix);

                    for (int i = matrix.GetLength(1); i < columnCount; i++)
                    {
                        columnBogusMatrix[0, i] = bogus[i - matrix.GetLength(1)];
                    }

                    matrix = columnBogusMatrix;
                }

                UpdateColumnMatrix(ref matrix);

                columnMatrix = matrix;
                visibleColumnMatrix = CreateVisibleColumnMatrix(columnMatrix);

                CurrentHeaderRowCount = visibleColumnMatrix.GetLength(0);
            }
        }

        private DataGridColumn[,] CreateVisibleColumnMatrix(KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[,] colMatrix)
        {
            var result = new DataGridColumn[colMatrix.GetLength(0), colMatrix.GetLength(1)];
            MatrixHelper.CopyTo(colMatrix, result, SelectVisibleColumn);
            MatrixHelper.Bubble(ref result, true);
            MatrixHelper.Densify(ref result);
            return result;
        }

        private void ForceColumnMatrixRebuild()
        {
            this.Dispatcher.BeginInvoke(
                new Action(() =>
            {
                this.InvalidateColumnChangeState();
                this.BuildColumnMatrix();
            }));
        }

        private object GetKeyNavigationReferenceItem()
        {
            if (SelectedItems.Count > 0)
            {
                return SelectedItems[SelectedItems.Count - 1];
            }

            System.Windows.Controls.DataGridRow focusedRow = Keyboard.FocusedElement as System.Windows.Controls.DataGridRow;
            if (focusedRow != null)
            {
                return ItemContainerGenerator.ItemFromContainer(focusedRow);
            }

            return null;
        }

        private object GetNextItem(object referenceItem, bool up)
        {
            if (referenceItem == null)
            {
                return null;
            }

            List<object> items = FlattenItems(ItemContainerGenerator.Items).ToList();
            int indexOfReference = items.IndexOf(referenceItem);

            indexOfReference += up ? -1 : 1;

            if (indexOfReference < 0)
            {
                return null;
            }

            if (indexOfReference >= items.Count)
            {
                return null;
            }

            return items[indexOfReference];
        }

        private int GetRowCount(int columnIndex, bool countOnlyVisible = false)
        {
            if (columnIndex < 0)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            if (columnMatrix == null)
            {
                BuildColumnMatrix();
            }

            if (columnMatrix == null)
            {
                return 0;
            }

            int rowCount = columnMatrix.GetLength(0);
            int columnCount = columnMatrix.GetLength(1);

            if (columnIndex >= columnCount)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }

            int count = 0;
            for (int i = 0; i < rowCount; i++)
            {
                if (columnMatrix[i, columnIndex].Key != null)
                {
                    if (countOnlyVisible && columnMatrix[i, columnIndex].Key.Visibility != Visibility.Visible)
                    {
                        continue;
                    }

                    count++;
                }
            }

            return count;
        }

        private void HandleCtrlA(KeyEventArgs e)
        {
            if (e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control))
            {
                if (MaxNumberOfSelectableItems == null || MaxNumberOfSelectableItems >= ItemContainerGenerator.Items.Count)
                {
                    SelectAll();
                }
            }
        }

        private void HandleEnterOrSpace(KeyEventArgs e)
        {
            // Only do this if it is focused to a DataGridRow.
            var row = Keyboard.FocusedElement as System.Windows.Controls.DataGridRow;
            if (row != null)
            {
                object itemFromSelected = ItemContainerGenerator.ItemFromContainer(row);
                if (SelectionMode == DataGridSelectionMode.Extended && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control))
                {
                    if (SelectedItems.Contains(itemFromSelected))
                    {
                        SelectedItems.Remove(itemFromSelected);
                    }
                    else if (MaxNumberOfSelectableItems == null || MaxNumberOfSelectableItems > SelectedItems.Count)
                    {
                        SelectedItems.Add(itemFromSelected);
                    }
                }
                else
                {
                    if (SelectionMode == DataGridSelectionMode.Extended)
                    {
                        SelectedItems.Clear();
                    }

                    SelectedItem = itemFromSelected;
                }
            }
        }

        private void HandleHorizontalMove(DataGridColumnDisplayState desiredState, DataGridColumnDisplayState currentState, ref Func<DataGridColumnDisplayState, DataGridColumn, bool> columnPredicate, ref int columnOffset)
        {
            // This case happens when we want to move a column one to the right.
            if (desiredState.ColumnIndex == currentState.ColumnIndex + 1 && GetRowCount(currentState.ColumnIndex) > 1)
            {
                int desiredColIndex = desiredState.ColumnIndex;
                columnPredicate = (state, col) => state.ColumnIndex >= desiredColIndex;
            }
            else if (desiredState.ColumnIndex > currentState.ColumnIndex && GetRowCount(currentState.ColumnIndex) == 1)
            {
                columnOffset = -1;
                int desiredColIndex = desiredState.ColumnIndex;
                int currentColIndex = currentState.ColumnIndex;
                columnPredicate = (state, col) => state.ColumnIndex < desiredColIndex && state.ColumnIndex > currentColIndex;
                desiredState.ColumnIndex--;
            }
            else if (desiredState.ColumnIndex == currentState.ColumnIndex)
            {
                int desiredColIndex = desiredState.ColumnIndex;
                columnPredicate = (state, col) => state.ColumnIndex >= desiredColIndex;
            }
            else
            {
                if (GetRowCount(currentState.ColumnIndex) > 1)
                {
                    int desiredColIndex = desiredState.ColumnIndex;
                    columnPredicate = (state, col) => state.ColumnIndex >= desiredColIndex;
                }
                else
                {
                    columnPredicate = (state, col) => state.ColumnIndex >= desiredState.ColumnIndex && state.ColumnIndex < currentState.ColumnIndex;
                }
            }
        }

        private void HandleKeyENTER(KeyEventArgs e)
        {
            // If this is a DataGridRow, then
            // it will raise this event to each cell.
            System.Windows.Controls.DataGridRow focusedRow = Keyboard.FocusedElement as System.Windows.Controls.DataGridRow;
            if (focusedRow != null)
            {
                SelectedItem = focusedRow.Item;
                e.Handled = true;
            }

            System.Windows.Controls.DataGridCell focusedCell = Keyboard.FocusedElement as System.Windows.Controls.DataGridCell;
            if (focusedCell != null)
            {
                e.Handled = true;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled")]
        private void HandleShiftSelectionExpansion(object nextItem)
        {
            object first, last;
            bool isOrderedSelection = IsOrderedSelection(out first, out last);

            System.Windows.Controls.DataGridRow focusedRow = Keyboard.FocusedElement as System.Windows.Controls.DataGridRow;
            object referenceRow = focusedRow != null ? ItemContainerGenerator.ItemFromContainer(focusedRow) : null;

            if (isOrderedSelection && (referenceRow == first || referenceRow == last))
            {
                if (SelectedItems.Contains(nextItem))
                {
                    ScrollIntoView(nextItem);
                    KeyboardFocusItem(nextItem);
                    SelectedItems.Remove(referenceRow);
                }
                else if (MaxNumberOfSelectableItems == null || MaxNumberOfSelectableItems > SelectedItems.Count)
                {
                    SelectedItems.Add(nextItem);
                    ScrollIntoView(nextItem);
                    KeyboardFocusItem(nextItem);
                }
            }
            else
            {
                SelectedItems.Clear();
                if (referenceRow != null)
                {
                    SelectedItems.Add(referenceRow);
                    ScrollIntoView(referenceRow);
                }

                SelectedItems.Add(nextItem);
                ScrollIntoView(nextItem);
                KeyboardFocusItem(nextItem);
            }
        }

        private void HandleTab(KeyEventArgs e)
        {
            if (Keyboard.FocusedElement == null)
            {
                return;
            }

            if (PART_ColumnPicker == null || !PART_ColumnPicker.IsVisible || !PART_ColumnPicker.IsEnabled)
            {
                return;
            }

            if (Keyboard.FocusedElement is System.Windows.Controls.DataGridRow || Keyboard.FocusedElement is System.Windows.Controls.DataGridCell)
            {
                Keyboard.Focus(PART_ColumnPicker);
                e.Handled = true;
            }
        }

        private void HandleVerticalMove(DataGridColumnDisplayState desiredState, DataGridColumnDisplayState currentState, ref Func<DataGridColumnDisplayState, DataGridColumn, bool> rowPredicate, ref int rowOffset, ref Func<DataGridColumnDisplayState, DataGridColumn, bool> columnPredicate)
        {
            // This case happens when we try to move a column +1 up or down.
            // This case does not happen when we have say 4 rows.
            if (desiredState.ColumnIndex == currentState.ColumnIndex && desiredState.RowIndex > currentState.RowIndex)
            {
                rowPredicate = (state, col) => state.ColumnIndex == desiredState.ColumnIndex && state.RowIndex <= desiredState.RowIndex && state.RowIndex > currentState.RowIndex;
                desiredState.RowIndex--;
                rowOffset = -1;
            }
            else
            {
                rowPredicate = (state, col) => state.ColumnIndex == desiredState.ColumnIndex && state.RowIndex >= desiredState.RowIndex && (state.ColumnIndex != currentState.ColumnIndex || state.RowIndex < currentState.RowIndex);

                // The reason I am not re-checking for negative offset is because
                // this method only executes if the rowcount is not going to overflow.
                if (GetRowCount(desiredState.ColumnIndex) >= MaxHeaderRowCount)
                {
                    columnPredicate = (state, col) => (state.ColumnIndex == desiredState.ColumnIndex && col.Visibility != Visibility.Visible) || state.ColumnIndex > desiredState.ColumnIndex;
                }
            }
        }

        private void InvalidateColumnChangeState()
        {
            if (suppressColumnDisplayChange)
            {
                return;
            }

            lock (matrixBuildLock)
            {
                DataGridCellsPanel.SetColumnMeasurement(this, null);

                columnMatrix = null;
                visibleColumnMatrix = null;
            }
        }

        private bool IsOrderedSelection(out object first, out object last)
        {
            var items = SelectedItems.Cast<object>().Select(it => new { Index = ItemContainerGenerator.Items.IndexOf(it), Item = it }).ToList();

            var firstOne = items.FirstOrDefault();
            var lastOne = items.LastOrDefault();
            bool isReverse = firstOne != null && lastOne != null && firstOne.Index > lastOne.Index;
            first = firstOne?.Item;
            last = lastOne?.Item;

            int lastIndex = -1;
            int offset = isReverse ? 1 : -1;
            bool result = items.All(it =>
            {
                bool value = (lastIndex == -1) || ((it.Index + offset) == lastIndex);
                lastIndex = it.Index;
                return value;
            });

            return result;
        }

        private void KeyboardFocusItem(object item)
        {
            IInputElement c = ItemContainerGenerator.ContainerFromItem(item) as IInputElement;
            if (c != null)
            {
                Keyboard.Focus(c);
            }
            else
            {
                Keyboard.ClearFocus();
            }
        }

        private void LoadCurrentSelection()
        {
            // Only load selection if it has been stored.
            if (previousSelection != null)
            {
                lock (previousSelectionSyncRoot)
                {
                    if (previousSelection != null)
                    {
                        BeginUpdateSelectedItems();
                        foreach (var item in previousSelection)
                        {
                            SelectedItems.Add(item);
                        }

                        EndUpdateSelectedItems();

                        previousSelection = null;
                    }
                }
            }
        }

        private void OnArrowKeyDown(KeyEventArgs e)
        {
            bool isKeyDownWithModifier = e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control);
            bool isOrderedSelectAttempt = e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Shift);

            if (isKeyDownWithModifier && SelectionMode == DataGridSelectionMode.Extended)
            {
                // Do not handle when we are holding down the CTRL key in an extended selection.
                return;
            }

            object reference = GetKeyNavigationReferenceItem();
            object nextItem = GetNextItem(reference, e.Key == Key.Up);

            if (nextItem != null)
            {
                if (isOrderedSelectAttempt && SelectionMode != DataGridSelectionMode.Single)
                {
                    HandleShiftSelectionExpansion(nextItem);
                }
                else
                {
                    if (SelectionMode != DataGridSelectionMode.Single)
                    {
                        SelectedItems.Clear();
                    }

                    SelectedItem = nextItem;
                    ScrollIntoView(SelectedItem);
                    KeyboardFocusItem(SelectedItem);
                }

                e.Handled = true;
            }
        }

        private void OnColumnDisplayStateChanged(object sender, EventArgs e)
        {
            TryInvalidateColumnChangeState();
        }

        private void OnColumnDisplayStatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TryInvalidateColumnChangeState();
        }

        private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            TryInvalidateColumnChangeState();

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                ResetDataGridColumns();
            }

            if (e.OldItems != null)
            {
                ResetDataGridColumns(e.OldItems);
            }

            if (e.NewItems != null)
            {
                // Add subscribers for the columns with their underlying state that belongs to the DataGrid.
                foreach (DataGridColumn column in e.NewItems)
                {
                    // Check if the PropertyChangedNotifier has already been added otherwise do so.
                    if (!displayStateNotifiers.Contains(column))
                    {
                        column.CoerceValue(DataGridColumnDisplayState.DisplayStateProperty);
                        var displayStateNotifier = new PropertyChangedNotifier(column, DataGridColumnDisplayState.DisplayStateProperty);
                        displayStateNotifier.ValueChanged += OnColumnDisplayStateChanged;
                        displayStateNotifier.ValuePropertyChanged += OnColumnDisplayStatePropertyChanged;
                        displayStateNotifiers.Add(displayStateNotifier);
                    }

                    if (!columnVisibilityNotifiers.Contains(column))
                    {
                        var visibilityNotifier = new PropertyChangedNotifier(column, DataGridColumn.VisibilityProperty);
                        visibilityNotifier.ValueChanged += OnColumnVisibilityChanged;
                        columnVisibilityNotifiers.Add(visibilityNotifier);
                    }
                }
            }

            InvalidateCellsPanelsMeasure();
        }

        private void ResetDataGridColumns()
        {
            foreach (PropertyChangedNotifier n in displayStateNotifiers)
            {
                n?.Dispose();
            }

            foreach (PropertyChangedNotifier n in columnVisibilityNotifiers)
            {
                n?.Dispose();
            }

            displayStateNotifiers.Clear();
            columnVisibilityNotifiers.Clear();
        }

        private void ResetDataGridColumns(System.Collections.IList columns)
        {
            foreach (DataGridColumn column in columns)
            {
                if (displayStateNotifiers.Contains(column))
                {
                    displayStateNotifiers[column].Dispose();
                    displayStateNotifiers.Remove(column);
                }

                if (columnVisibilityNotifiers.Contains(column))
                {
                    columnVisibilityNotifiers[column].Dispose();
                    columnVisibilityNotifiers.Remove(column);
                }
            }
        }

        private void OnColumnVisibilityChanged(object sender, EventArgs e)
        {
            TryInvalidateColumnChangeState();
        }

        private void OnDelayedViewportWidthChanged()
        {
            if (viewportWidthChangeNotificationPending)
            {
                InvalidateCellsPanelsMeasure();
                viewportWidthChangeNotificationPending = false;
            }
        }

        private void OnScrollHostSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged && !viewportWidthChangeNotificationPending)
            {
                // Invalidate the cells panels measure once the layout has been completed.
                Action action = OnDelayedViewportWidthChanged;
                Dispatcher.BeginInvoke(action, System.Windows.Threading.DispatcherPriority.Loaded);
                viewportWidthChangeNotificationPending = true;
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            if (isSelectionUpdating)
            {
                return;
            }

            isSelectionUpdating = true;

            // post these check operations maximum priority so these are the first in line to be processed after the selection has been completed
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                RemoveDisabledOrOverflowingSelectedRows(selectionChangedEventArgs);
            }), System.Windows.Threading.DispatcherPriority.Send, null);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1818:DoNotConcatenateStringsInsideLoops"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void RemoveDisabledOrOverflowingSelectedRows(SelectionChangedEventArgs selectionChangedEventArgs)
        {
            if (SelectionMode == DataGridSelectionMode.Single)
            {
                return;
            }

            try
            {
                IEnumerable<System.Windows.Controls.DataGridRow> dataGridRows = selectionChangedEventArgs.AddedItems.Cast<object>().Select(addedItem => ItemContainerGenerator.ContainerFromItem(addedItem)).OfType<System.Windows.Controls.DataGridRow>();
                foreach (System.Windows.Controls.DataGridRow disabledRow in dataGridRows.Where(r => !r.IsEnabled))
                {
                    SelectedItems.Remove(disabledRow.Item);
                }

                while (SelectedItems.Count > MaxNumberOfSelectableItems)
                {
                    SelectedItems.RemoveAt(SelectedItems.Count - 1);
                }
            }
            finally
            {
                isSelectionUpdating = false;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is irrelevant due to internal lookup.")]
        private void RestoreColumnHeaderState(IEnumerable newValue)
        {
            var collectionView = newValue as ICollectionView;
            System.Windows.Controls.Primitives.DataGridColumnHeadersPresenter headers = this.ColumnHeadersPresenter;
            if (collectionView != null && collectionView.SortDescriptions.Count > 0 && headers != null)
            {
                var sort = collectionView.SortDescriptions.First();
                if (!string.IsNullOrEmpty(sort.PropertyName))
                {
                    var col = Columns.FirstOrDefault(it => string.Equals(it.SortMemberPath, sort.PropertyName, StringComparison.Ordinal));
                    if (col != null)
                    {
                        col.SortDirection = sort.Direction;
                    }
                }
            }
        }

        private void RestoreSorting(IEnumerable oldValue, IEnumerable newValue)
        {
            if (RestoreSortOrderOnItemsSourceChange)
            {
                var first = oldValue as ICollectionView;
                var second = newValue as ICollectionView;
                if (first != null && second != null)
                {
                    if (first.SortDescriptions.Any() && !second.SortDescriptions.Any())
                    {
                        foreach (SortDescription desc in first.SortDescriptions)
                        {
                            second.SortDescriptions.Add(desc);
                        }
                    }
                }
            }
        }

        private DataGridColumn SelectVisibleColumn(KeyValuePair<DataGridColumn, DataGridColumnDisplayState> kvp)
        {
            if (kvp.Key == null || kvp.Key.Visibility != Visibility.Visible)
            {
                return null;
            }

            return kvp.Key;
        }

        private void SetSelection(KeyEventArgs e)
        {
            //overwritten for the SelectAll-Method (Key.A)
            if (e.Key == Key.A)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    if (MaxNumberOfSelectableItems == null ||
                        SelectionMode == DataGridSelectionMode.Single ||
                        MaxNumberOfSelectableItems >= Items.Count)
                    {
                        return;
                    }

                    e.Handled = true;
                }
            }
        }

        private void SetSelection(MouseButtonEventArgs e)
        {
            if (SelectedItem == null || SelectedItems == null || MaxNumberOfSelectableItems == null)
            {
                return;
            }

            //overwritten for mouseclicks with ctrl (Key.A)
            System.Windows.Controls.DataGridRow dataGridRow = (e.OriginalSource as DependencyObject).FindAncestor<System.Windows.Controls.DataGridRow>();
            if (dataGridRow == null)
            {
                return;
            }

            object cellObject = dataGridRow.DataContext;
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (dataGridRow.IsSelected)
                {
                    return;
                }

                if (SelectedItems.Count >= MaxNumberOfSelectableItems.Value)
                {
                    e.Handled = true;
                }
            }
            else if (Keyboard.IsKeyDown(Key.RightShift) || Keyboard.IsKeyDown(Key.LeftShift))
            {
                var indexOfSelectedItem = Items.IndexOf(SelectedItem);
                var indexOfCell = Items.IndexOf(cellObject);

                if (indexOfSelectedItem >= 0 && indexOfCell >= 0)
                {
                    if ((System.Math.Abs(indexOfCell - indexOfSelectedItem) + 1) <= MaxNumberOfSelectableItems.Value)
                    {
                        return;
                    }
                }

                e.Handled = true;
            }
        }

        private void StoreCurrentSelection()
        {
            lock (previousSelectionSyncRoot)
            {
                previousSelection = SelectedItems.OfType<object>().ToList();
            }
        }

        private void TryInvalidateColumnChangeState()
        {
            if (suppressColumnDisplayChange)
            {
                hasColumnDisplayChanges = true;
                return;
            }

            InvalidateColumnChangeState();
        }

        private void UnselectHeader()
        {
            foreach (DataGridColumn column in Columns)
            {
                DataGridColumnAttachments.SetIsHeaderSelected(column, false);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled"),
         System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Refactoring task scheduled"),
          System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Refactoring task scheduled")]
        private void UpdateColumnMatrix(ref KeyValuePair<DataGridColumn, DataGridColumnDisplayState>[,] matrix)
        {
            using (StartColumnChange(false))
            {
                MatrixHelper.Bubble(ref matrix, true);
                MatrixHelper.Densify(ref matrix);

                int currentColumnIndex;
                int columnCount = matrix.GetLength(1);
                int rowCount = matrix.GetLength(0);

                currentColumnIndex = 0;
                for (int x = 0; x < columnCount; x++)
                {
                    for (int y = 0; y < rowCount; y++)
                    {
                        KeyValuePair<DataGridColumn, DataGridColumnDisplayState> kvp = matrix[y, x];
                        if (kvp.Key != null)
                        {
                            kvp.Key.DisplayIndex = currentColumnIndex++;
                            kvp.Value.ColumnIndex = x;
                            kvp.Value.RowIndex = y;
                        }
                    }
                }
            }
        }

        #endregion

        #region Methods

        internal static IEnumerable<object> FlattenItems(IEnumerable<object> items)
        {
            return items.SelectMany(item =>
            {
                CollectionViewGroup group = item as CollectionViewGroup;
                if (group != null)
                {
                    return FlattenItems(group.Items);
                }

                IEnumerable<object> list = new object[] { item };
                return list;
            });
        }

        #endregion

        #region Other

        /// <summary>
        /// Represents a <see cref="IDisposable"/> that on disposing signals to the
        /// grid that the column change is over, often used in a "using" statement.
        /// </summary>
        private class ColumnChangeDisposable : IDisposable
        {
            #region Fields

            private readonly bool aggregateChanges;

            private readonly bool wasSuppressed;

            private readonly DataGrid parent;

            #endregion

            #region Constructors and Destructors

            /// <summary>
            /// Initializes a new instance of the
            /// <see cref="ColumnChangeDisposable"/>
            ///
            /// class.
            /// </summary>
            /// <param name="parent">
            /// The parent.
            /// </param>
            /// <param name="aggregateChanges">
            /// The aggregate Changes.
            /// </param>
            public ColumnChangeDisposable(DataGrid parent, bool aggregateChanges)
            {
                this.parent = parent;
                this.wasSuppressed = parent.suppressColumnDisplayChange;
                this.parent.suppressColumnDisplayChange = true;
                this.aggregateChanges = aggregateChanges;
            }

            #endregion

            #region Implemented Interfaces

            #region IDisposable

            /// <summary>
            /// Signals to the <see cref="DataGrid.InvalidateColumnChangeState" /> that the current
            /// column change is over.
            /// </summary>
            public void Dispose()
            {
                if (wasSuppressed)
                {
                    return;
                }

                parent.suppressColumnDisplayChange = false;
                if (parent.hasColumnDisplayChanges && aggregateChanges)
                {
                    parent.InvalidateColumnChangeState();
                }

                parent.hasColumnDisplayChanges = false;
            }

            #endregion

            #endregion
        }

        #endregion

        /// <summary>
        /// An enumeration that has declarations of different selection styles.
        /// </summary>
        public enum SelectionStateType
        {
            /// <summary>
            /// Includes any currently selected items in the user's selection and excludes any items not currently
            /// selected that are involved in the user's selection.
            /// </summary>
            State1 = 0,

            /// <summary>
            /// For extended selection mode, the selection behaves in the same manner as additive extended selection mode.
            /// Items can be toggled between selected and unselected, and include only those items affected by the user's selection.
            /// In single and multiple selection mode, the selection behaves in the same manner as standard selection.
            /// Items are toggled between selected and unselected that are involved in the user's selection.
            /// </summary>
            State2 = 1
        }
    }
}

/*
 * Registers attached properties that add behavior to WPF elements or store values on them:
 * select-on-focus for text inputs, a read-only trimmed-text flag for TextBlock, plain error,
 * icon-style, overlay and replaced-item storage, and double-click commands, full-row clicks and
 * custom sorting for DataGrid. Properties with a changed callback do their work by subscribing or
 * unsubscribing static handlers on the element, so per-element state lives only in the property
 * values plus three shared select-on-focus helpers. Custom sorting runs from AllowCustomSort on
 * the grid, through its Sorting and Loaded events, to the comparer stored on each column, and ends
 * by assigning that comparer to the grid's ListCollectionView. The obsolete IsReadOnly and
 * AutomaticToolTipEnabled properties only forward their values to Input.IsReadOnly and
 * ToolTip.IsAutomatic.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Collections;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// All members are static; the class serves only as the owner type for the registrations.
    /// </summary>
    public class AttachedProperties : DependencyObject
    {
        #region SelectTextOnFocus

        /// <summary>
        /// Default false; every change goes to SelectTextOnFocusPropertyChanged, which picks a
        /// helper by the element's type.
        /// </summary>
        public static readonly DependencyProperty SelectTextOnFocusProperty = DependencyProperty.RegisterAttached("SelectTextOnFocus", typeof(bool), typeof(AttachedProperties), new PropertyMetadata(false, SelectTextOnFocusPropertyChanged));

        /// <summary>
        /// One helper instance per supported control type is shared by every element that sets
        /// SelectTextOnFocus, so Attach and Detach receive the element as an argument instead of
        /// each element getting its own helper.
        /// </summary>
        private static readonly TextBoxSelectTextOnFocus TextBoxSelectTextOnFocus = new TextBoxSelectTextOnFocus();
        private static readonly PasswordBoxSelectTextOnFocus PasswordBoxSelectTextOnFocus = new PasswordBoxSelectTextOnFocus();
        private static readonly PathSelectionBoxSelectTextOnFocus PathSelectionBoxSelectTextOnFocus = new PathSelectionBoxSelectTextOnFocus();

        /// <summary>
        /// Designer browsing is limited to TextBox, though the changed callback also handles
        /// PathSelectionBox and PasswordBox.
        /// </summary>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static bool GetSelectTextOnFocus(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(SelectTextOnFocusProperty);
        }

        public static void SetSelectTextOnFocus(DependencyObject dependencyObject, bool value)
        {
            dependencyObject.SetValue(SelectTextOnFocusProperty, value);
        }

        /// <summary>
        /// Tests PathSelectionBox, then TextBox, then PasswordBox; each matched branch returns, so
        /// an element is handed to at most one helper, and elements of any other type are ignored.
        /// </summary>
        private static void SelectTextOnFocusPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var box = d as PathSelectionBox;

            if (box != null)
            {
                // A new value that is not a bool counts as false and leads to Detach.
                if ((e.NewValue as bool?) ?? false)
                {
                    PathSelectionBoxSelectTextOnFocus.Attach(box);
                }
                else
                {
                    PathSelectionBoxSelectTextOnFocus.Detach(box);
                }
                return;
            }

            var textBox = d as TextBox;

            if (textBox != null)
            {
                if ((e.NewValue as bool?) ?? false)
                {
                    TextBoxSelectTextOnFocus.Attach(textBox);
                }
                else
                {
                    TextBoxSelectTextOnFocus.Detach(textBox);
                }
                return;
            }

            var passwordBox = d as PasswordBox;

            if (passwordBox != null)
            {
                if ((e.NewValue as bool?) ?? false)
                {
                    PasswordBoxSelectTextOnFocus.Attach(passwordBox);
                }
                else
                {
                    PasswordBoxSelectTextOnFocus.Detach(passwordBox);
                }
            }
        }

        #endregion




        /// <summary>
        /// IsTextTrimmed
        /// </summary>
        private static readonly DependencyPropertyKey IsTextTrimmedKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "IsTextTrimmed",
                typeof(bool),
                typeof(AttachedProperties),
                new PropertyMetadata(false));

        /// <summary>
        /// Public read-only identifier: writes must go through IsTextTrimmedKey, which only
        /// SetIsTextTrimmed uses, so XAML and bindings can read the flag but not set it.
        /// </summary>
        public static readonly DependencyProperty IsTextTrimmedProperty = IsTextTrimmedKey.DependencyProperty;


        /// <summary>
        /// GetIsTextTrimmed
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetIsTextTrimmed(TextBlock target)
        {
            return (bool)target.GetValue(IsTextTrimmedProperty);
        }

        /// <summary>
        /// Use ToolTip.<see cref="System.Windows.Controls.ToolTip.IsAutomaticProperty"/> instead. Note that the attached properties semantic has changed!
        /// AutomaticToolTipEnabled
        /// </summary>
        [Obsolete("Use ToolTip.IsAutomatic instead")]
        public static readonly DependencyProperty AutomaticToolTipEnabledProperty =
            DependencyProperty.RegisterAttached(
                "AutomaticToolTipEnabled",
                typeof(bool),
                typeof(AttachedProperties),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, AutomaticToolTipEnabledChangedCallback));

        /// <summary>
        /// Copies each new value into ToolTip.IsAutomaticProperty on the same element; because the
        /// obsolete property inherits, setting it on a container also fires this callback on
        /// descendants whose inherited value changes, and each of them gets IsAutomatic set
        /// locally.
        /// </summary>
        private static void AutomaticToolTipEnabledChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(ToolTip.IsAutomaticProperty, e.NewValue);
        }

        /// <summary>
        /// GetAutomaticToolTipEnabled
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        [Obsolete("Use ToolTip.IsAutomatic instead")]
        public static bool GetAutomaticToolTipEnabled(DependencyObject element)
        {
            // Unlike most accessors in this class, a null element raises ArgumentNullException
            // here rather than failing on the GetValue call.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            return (bool)element.GetValue(AutomaticToolTipEnabledProperty);
        }

        /// <summary>
        /// SetAutomaticToolTipEnabled
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        [Obsolete("Use ToolTip.IsAutomatic instead")]
        public static void SetAutomaticToolTipEnabled(DependencyObject element, bool value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            element.SetValue(AutomaticToolTipEnabledProperty, value);
        }


        /// <summary>
        /// SetIsTextTrimmed
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        public static void SetIsTextTrimmed(TextBlock target, bool value)
        {
            // Writes through the key because IsTextTrimmedProperty itself is read-only; calling
            // SetValue with the public identifier would throw.
            target.SetValue(IsTextTrimmedKey, value);
        }

        /// <summary>
        /// ReplacedItem
        /// </summary>
        public static readonly DependencyProperty ReplacedItemProperty =
            DependencyProperty.RegisterAttached(
                "ReplacedItem",
                typeof(object),
                typeof(AttachedProperties),
                new PropertyMetadata(null));

        /// <summary>
        /// GetReplacedItem
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static object GetReplacedItem(UIElement element)
        {
            // ReplacedItem has no callback, so reading and writing it only moves the stored object
            // and triggers no behavior here.
            return element.GetValue(ReplacedItemProperty);
        }


        /// <summary>
        /// SetReplacedItem
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetReplacedItem(UIElement element, object value)
        {
            element.SetValue(ReplacedItemProperty, value);
        }

        /// <summary>
        /// Internal per-element storage for a SelectionOverlay; there is no callback, so setting it
        /// has no side effect in this class.
        /// </summary>
        internal static readonly DependencyProperty SelectionOverlayProperty =
            DependencyProperty.RegisterAttached(
                "SelectionOverlay",
                typeof(SelectionOverlay),
                typeof(AttachedProperties),
                new PropertyMetadata(null));


        /// <summary>
        /// GetSelectionOverlay
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        internal static SelectionOverlay GetSelectionOverlay(DependencyObject element)
        {
            return (SelectionOverlay)element.GetValue(SelectionOverlayProperty);
        }


        /// <summary>
        /// SetSelectionOverlay
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        internal static void SetSelectionOverlay(DependencyObject element, SelectionOverlay value)
        {
            element.SetValue(SelectionOverlayProperty, value);
        }

        /// <summary>
        /// Plain flag with no callback; setting it changes nothing here beyond the stored value.
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty = DependencyProperty.RegisterAttached("HasError", typeof(bool), typeof(AttachedProperties), new PropertyMetadata(false));

        public static bool GetHasError(UIElement element)
        {
            return (bool)element.GetValue(HasErrorProperty);
        }
        public static void SetHasError(UIElement element, bool value)
        {
            element.SetValue(HasErrorProperty, value);
        }


        /// <summary>
        /// Holds a Style for an element without applying it; no callback reacts to changes.
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty = DependencyProperty.RegisterAttached("IconStyle", typeof(Style), typeof(AttachedProperties), new PropertyMetadata(null));

        public static Style GetIconStyle(DependencyObject depObj)
        {
            return (Style)depObj.GetValue(IconStyleProperty);
        }

        public static void SetIconStyle(DependencyObject depObj, Style value)
        {
            depObj.SetValue(IconStyleProperty, value);
        }
        
        /// <summary>
        /// Inherits like AutomaticToolTipEnabled: the lambda writes each new effective value,
        /// whether set locally or inherited, into Input.IsReadOnlyProperty on the same element.
        /// </summary>
        [Obsolete("Use Input.IsReadOnly instead!")]
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.RegisterAttached(
            "IsReadOnly", typeof(bool), typeof(AttachedProperties), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, (o, args) => o.SetValue(Input.IsReadOnlyProperty, args.NewValue)));
        [Obsolete("Use Input.IsReadOnly instead!")]
        public static void SetIsReadOnly(DependencyObject element, bool value)
        {
            element.SetValue(IsReadOnlyProperty, value);
        }

        [Obsolete("Use Input.IsReadOnly instead!")]
        public static bool GetIsReadOnly(DependencyObject element)
        {
            return (bool)element.GetValue(IsReadOnlyProperty);
        }
        /// <summary>
        /// Dependency property for storing a command which is executed on double-click on a row of a datagrid.
        /// </summary>
        public static readonly DependencyProperty DataGridRowDoubleClickCommandProperty =
            DependencyProperty.RegisterAttached("DataGridRowDoubleClickCommand",
            typeof(ICommand), typeof(AttachedProperties),
            new PropertyMetadata(null, DataGridRowDoubleClickCommandChangedCallback));

        /// <summary>
        /// Dependency property for storing a parameter for the commang which is executed on double-click on a row of a datagrid.
        /// </summary>
        public static readonly DependencyProperty DataGridRowDoubleClickCommandParameterProperty =
            DependencyProperty.RegisterAttached("DataGridRowDoubleClickCommandParameter",
            typeof(object),
            typeof(AttachedProperties),
            new PropertyMetadata(null));

        /// <summary>
        /// Gets the command which should be executed on double-click on a row of a data grid.
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DataGrid))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static ICommand GetDataGridRowDoubleClickCommand(DependencyObject dependencyObject)
        {
            return (ICommand)dependencyObject.GetValue(DataGridRowDoubleClickCommandProperty);
        }

        /// <summary>
        /// Sets the command which should be executed on double-click on a row of a data grid.
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="value"></param>
        public static void SetDataGridRowDoubleClickCommand(DependencyObject dependencyObject, ICommand value)
        {
            dependencyObject.SetValue(DataGridRowDoubleClickCommandProperty, value);
        }


        /// <summary>
        /// Gets the command paramter which should be passed to the command when executing on double-click on a row of a data grid.
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DataGrid))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static ICommand GetDataGridRowDoubleClickCommandParameter(DependencyObject dependencyObject)
        {
            return (ICommand)dependencyObject.GetValue(DataGridRowDoubleClickCommandParameterProperty);
        }

        /// <summary>
        /// Sets the command paramter which should be passed to the command when executing on double-click on a row of a data grid.
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="value"></param>
        public static void SetDataGridRowDoubleClickCommandParameter(DependencyObject dependencyObject, ICommand value)
        {
            dependencyObject.SetValue(DataGridRowDoubleClickCommandParameterProperty, value);
        }

        /// <summary>
        /// Dependency property for storing wether the the selection on a DataGrid is full rowbased.
        /// </summary>
        public static readonly DependencyProperty IsFullRowSelectionEnabledProperty =
            DependencyProperty.RegisterAttached("IsFullRowSelectionEnabled",
            typeof(bool), typeof(AttachedProperties),
            new PropertyMetadata(false, OnSelectOnRoweClickPropertyChanged));

        /// <summary>
        /// If set to true the selection on a DatGridRow is enabled (only for use in a DataGrid).
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        [AttachedPropertyBrowsableForType(typeof(DataGridRow))]
        public static bool GetIsFullRowSelectionEnabled(DependencyObject element)
        {
            return (bool)element.GetValue(IsFullRowSelectionEnabledProperty);
        }

        /// <summary>
        /// If set to true the full row is selected (only for use in a DataGrid).
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetIsFullRowSelectionEnabled(DependencyObject element, bool value)
        {
            element.SetValue(IsFullRowSelectionEnabledProperty, value);
        }

        /// <summary>
        /// Registered without metadata, so the default is null, and a column without a comparer
        /// makes HandleCustomSorting return early and lets the DataGrid sort as usual.
        /// </summary>
        public static readonly DependencyProperty CustomSortComparerProperty =
            DependencyProperty.RegisterAttached(
                "CustomSortComparer",
                typeof(IListSortComparer),
                typeof(AttachedProperties)
                );

        public static IListSortComparer GetCustomSortComparer(DataGridColumn gridColumn)
        {
            return (IListSortComparer)gridColumn.GetValue(CustomSortComparerProperty);
        }

        public static void SetCustomSortComparer(DataGridColumn gridColumn, IListSortComparer value)
        {
            gridColumn.SetValue(CustomSortComparerProperty, value);
        }

        /// <summary>
        /// Default false; OnAllowCustomSortChanged wires the grid's Sorting and Loaded events when
        /// this changes.
        /// </summary>
        public static readonly DependencyProperty AllowCustomSortProperty =
            DependencyProperty.RegisterAttached(
                "AllowCustomSort",
                typeof(bool),
                typeof(AttachedProperties),
                new UIPropertyMetadata(false, OnAllowCustomSortChanged)
                );

        public static bool GetAllowCustomSort(DataGrid dataGrid)
        {
            return (bool)dataGrid.GetValue(AllowCustomSortProperty);
        }

        public static void SetAllowCustomSort(DataGrid dataGrid, bool value)
        {
            dataGrid.SetValue(AllowCustomSortProperty, value);
        }

        #region Data grid event handlers

        /// <summary>
        /// Only DataGrid instances react; the property is ignored on other elements.
        /// </summary>
        private static void OnAllowCustomSortChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DataGrid dataGrid = obj as DataGrid;

            if (dataGrid == null)
                return;

            bool oldAllowCustomSort = (bool)args.OldValue;
            bool newAllowCustomSort = (bool)args.NewValue;
            // A false-to-true change subscribes HandleCustomSorting; any other change, which for a
            // bool property means true-to-false, unsubscribes it.
            if (!oldAllowCustomSort && newAllowCustomSort)
            {
                dataGrid.Sorting += HandleCustomSorting;
            }
            else
            {
                dataGrid.Sorting -= HandleCustomSorting;
            }

            // Removing before adding leaves at most one Loaded subscription per grid, and turning
            // the option off leaves none.
            dataGrid.Loaded -= DataGridOnLoaded;
            if (newAllowCustomSort)
                dataGrid.Loaded += DataGridOnLoaded;
        }

        /// <summary>
        /// Reapplies comparers when the grid loads, for columns that already carry a sort
        /// direction.
        /// </summary>
        private static void DataGridOnLoaded(object sender, EventArgs eventArgs)
        {
            DataGrid dataGrid = sender as DataGrid;

            if (dataGrid == null)
                return;

            // Each matching column assigns its comparer to the same view, so when several sorted
            // columns have comparers, the last one in column order ends up as the view's
            // CustomSort.
            foreach (var col in dataGrid.Columns.Where(col => col.SortDirection.HasValue))
            {
                var customSortComparer = GetCustomSortComparer(col);

                if (customSortComparer != null)
                {
                    // If ItemsSource is not a ListCollectionView the cast yields null and
                    // CustomSort does nothing, whereas HandleCustomSorting throws in that case.
                    CustomSort(col, dataGrid.ItemsSource as ListCollectionView,
                        col.SortDirection.GetValueOrDefault(), customSortComparer);
                }
            }
        }

        /// <summary>
        /// Handles the sorting event of the data grid. Checks for each column if is sortable and has a custom sort comparer and calls the CustomSort method if both and true
        /// </summary>
        /// <param name="sender">The data grid</param>
        /// <param name="args">Including the sorted column</param>
        private static void HandleCustomSorting(object sender, DataGridSortingEventArgs args)
        {
            DataGridColumn dataGridColumn = args.Column;

            DataGrid dataGrid = sender as DataGrid;
            IListSortComparer customSortComparer = GetCustomSortComparer(args.Column);
            // Returns without setting args.Handled when the grid is missing, the option is off,
            // the user may not sort the column or it has no comparer, so the DataGrid then
            // performs its own sort.
            if (dataGrid == null || !GetAllowCustomSort(dataGrid) || !dataGridColumn.CanUserSort || customSortComparer == null)
                return;

            ListCollectionView listCollectionView = dataGrid.ItemsSource as ListCollectionView;
            // Throws only once the option is on and the column has a comparer, because CustomSort
            // exists on ListCollectionView and nowhere else in this path.
            if (listCollectionView == null)
            {
                throw new Exception("the DataGrid's ItemsSource property must be of type: ListCollectionView");
            }

            // the following is to manually set the sort direction
            args.Handled = true; // tell the data grid not to try to sort anything since we handle it manually

            // the following code makes sure that we set the proper sort directions and that the
            // arrows display correctly when using a custom sort
            ListSortDirection sortDirection = (dataGridColumn.SortDirection == ListSortDirection.Ascending)
                    ? ListSortDirection.Descending
                    : ListSortDirection.Ascending;
            // The direction toggles from the column's current state: Ascending becomes Descending,
            // while Descending or no direction (null) becomes Ascending; a first click on an
            // unsorted column sorts ascending, and a second click sorts descending.
            CustomSort(dataGridColumn, listCollectionView, sortDirection, customSortComparer);
        }

        /// <summary>
        /// Does nothing unless the view, the column and the comparer are all non-null.
        /// </summary>
        private static void CustomSort(DataGridColumn column, ListCollectionView listCollectionView,
        ListSortDirection sortDirection, IListSortComparer customSortComparer)
        {

            if (listCollectionView != null && column != null && customSortComparer != null)
            {
                // The comparer's direction is set before it is assigned to CustomSort, because
                // that assignment refreshes the view, which then sorts with the new direction;
                // column.SortDirection keeps the header arrow in step.
                customSortComparer.SortDirection = sortDirection;
                column.SortDirection = sortDirection;
                listCollectionView.CustomSort = customSortComparer;
            }
        }

        #endregion

        /// <summary>
        /// Unsubscribes before subscribing, so replacing one command with another leaves a single
        /// handler and a null command leaves none.
        /// </summary>
        private static void DataGridRowDoubleClickCommandChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var dataGrid = dependencyObject as DataGrid;
            if (dataGrid != null)
            {
                dataGrid.MouseDoubleClick -= OnDataGridMouseDoubleClick;
                if (dependencyPropertyChangedEventArgs.NewValue != null)
                    dataGrid.MouseDoubleClick += OnDataGridMouseDoubleClick;
            }
        }

        /// <summary>
        /// Runs the command only when the element directly under the mouse lies inside a
        /// DataGridRow, so double-clicks on headers or empty grid space do nothing; a
        /// non-FrameworkElement under the mouse also does nothing.
        /// </summary>
        private static void OnDataGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var fromMouseDevice = e.MouseDevice.DirectlyOver as FrameworkElement;

            if (fromMouseDevice != null)
            {
                var datagridRow = fromMouseDevice.FindAncestor<DataGridRow>();
                if (datagridRow != null)
                {
                    var dataGrid = sender as DataGrid;
                    if (dataGrid != null)
                    {
                        var commmand = GetDataGridRowDoubleClickCommand(dataGrid);
                        // The parameter is read from the grid, not from the clicked row, and the
                        // command runs only if CanExecute accepts that parameter.
                        var commandParameter = dataGrid.GetValue(DataGridRowDoubleClickCommandParameterProperty);
                        if (commmand != null && commmand.CanExecute(commandParameter))
                        {
                            commmand.Execute(commandParameter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attached to DataGridRow; other element types are ignored. A change to true adds the
        /// mouse handler and a change to false removes it.
        /// </summary>
        private static void OnSelectOnRoweClickPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGridRow = d as DataGridRow;

            if (dataGridRow == null || e.NewValue == null)
                return;

            var isChecked = (bool)e.NewValue;
            if (isChecked)
            {
                dataGridRow.MouseLeftButtonDown += ControlMouseLeftButtonDown;
            }
            else
            {
                dataGridRow.MouseLeftButtonDown -= ControlMouseLeftButtonDown;
            }
        }
        private static void ControlMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var dataGridRow = sender as DataGridRow;
            if (dataGridRow != null)
            {
                //workaround: fake mouse down on cell -> raise event with the cell that datagrid can handle it properly
                var cell = dataGridRow.FindFirstChildByType<DataGridCell>();
                if (cell != null)
                {
                    // Re-raises the row's own event args on the first DataGridCell found below the
                    // row, so the grid receives the click as a click on a cell; the args keep
                    // their original routed event and mouse data.
                    cell.RaiseEvent(e);
                }
            }
        }
    }
}

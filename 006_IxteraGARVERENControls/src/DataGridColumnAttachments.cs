/*
 * Mirrors four boolean states from grid cells and column headers onto the DataGridColumn they
 * belong to, so that column-level styles and triggers can react to them. Each state is an ordinary
 * attached property with a change callback. The callback checks whether the changed object is a
 * DataGridCell or this library's DataGridColumnHeader, finds that element's column, and writes the
 * new value onto the column through the same property. The column therefore holds whatever value
 * was most recently changed on any of its cells or on its header. A fifth, read-only flag,
 * IsLastVisibleColumn, can only be written from inside this assembly.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Converts selective properties from DataGridCells and DataGridColumnHeaders to their DataGridColumns.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Changes to a DataGridCell or a DataGridColumnHeader are not propagated into its DataGridColumn. <see cref="DataGridColumnAttachments"/> copies selected attached properties onto the column, so that column-wide states such as selection or mouse-over can be used in styles.
    /// </para>
    /// <para>
    /// Values of <see cref="IsCellSelectedProperty"/> and <see cref="IsMouseOverCellProperty"/> set on a DataGridCell flow into the DataGridColumn of that cell.
    /// </para>
    /// <para>
    /// Values of <see cref="IsHeaderSelectedProperty"/> and <see cref="IsMouseOverHeaderProperty"/> set on a DataGridColumnHeader flow into the DataGridColumn of that header.
    /// </para>
    /// </remarks>
    public class DataGridColumnAttachments
    {
        #region Public Interface
        #region IsCellSelected

        /// <summary>
        /// Identifies the IsCellSelected attached property. This field is read-only.
        /// </summary>
        /// <returns>
        /// The identifier for the IsCellSelected attached property.
        /// </returns>
        public static readonly DependencyProperty IsCellSelectedProperty =
            DependencyProperty.RegisterAttached(
                "IsCellSelected",
                typeof(bool),
                typeof(DataGridColumnAttachments),
                new PropertyMetadata(
                    false,
                    OnIsCellSelectedChanged));

        /// <summary>
        /// Gets the value of the IsCellSelected property for the specified object.
        /// </summary>
        /// <returns>
        /// True, if the specified DependencyObject is a cell and selected.
        /// </returns>
        /// <param name="element">
        /// The object from which to read the property value.
        /// </param>
        public static bool GetIsCellSelected(DependencyObject element)
        {
            // The element may be a cell, or a column that received a copied value. An element on
            // which nothing was written returns the default, false. A null element throws, because
            // GetValue is called on it directly.
            return (bool)element.GetValue(IsCellSelectedProperty);
        }
        #endregion IsCellSelected

        #region IsHeaderSelected

        /// <summary>
        /// Identifies the IsHeaderSelected attached property. This field is read-only.
        /// </summary>
        /// <returns>
        /// The identifier for the IsHeaderSelected attached property.
        /// </returns>
        public static readonly DependencyProperty IsHeaderSelectedProperty =
            DependencyProperty.RegisterAttached(
                "IsHeaderSelected",
                typeof(bool),
                typeof(DataGridColumnAttachments),
                new PropertyMetadata(
                    false,
                    OnIsHeaderSelectedChanged));

        /// <summary>
        /// Gets the value of the IsHeaderSelected property for the specified object.
        /// </summary>
        /// <returns>
        /// True, if the specified DependencyObject is a column header and selected.
        /// </returns>
        /// <param name="element">
        /// The object from which to read the property value.
        /// </param>
        public static bool GetIsHeaderSelected(DependencyObject element)
        {
            return (bool)element.GetValue(IsHeaderSelectedProperty);
        }
        #endregion IsHeaderSelected

        #region IsLastVisibleColumn

        /// <summary>
        /// Identifies the IsLastVisibleColumn read-only attached property.
        /// </summary>
        /// <remarks>
        /// Use this key to write a value to the IsLastVisibleColumnProperty property.
        /// </remarks>
        /// <returns>
        /// The identifier for the IsLastVisibleColumn read-only attached property.
        /// </returns>
        internal static readonly DependencyPropertyKey IsLastVisibleColumnPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "IsLastVisibleColumn",
                typeof(bool),
                typeof(DataGridColumnAttachments),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the IsLastVisibleColumn attached property. This field is read-only.
        /// </summary>
        /// <returns>
        /// The identifier for the IsLastVisibleColumn attached property.
        /// </returns>
        [Obsolete("IsLastVisibleColumn is always false")]
        public static readonly DependencyProperty IsLastVisibleColumnProperty =
            IsLastVisibleColumnPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the value of the IsLastVisibleColumn property for the specified object.
        /// </summary>
        /// <returns>
        /// True, if the specified DependencyObject is a column header cell and belongs to the last visible column.
        /// </returns>
        /// <param name="element">
        /// The object from which to read the property value.
        /// </param>
        [Obsolete("IsLastVisibleColumn is always false")]
        public static bool GetIsLastVisibleColumn(DependencyObject element)
        {
            // Outside code can read this flag or use it in triggers, but it cannot write it. Both
            // this getter and the public identifier carry the Obsolete attribute, so every use of
            // them is flagged as obsolete.
            return (bool)element.GetValue(IsLastVisibleColumnProperty);
        }

        /// <summary>
        /// Sets the value of the IsLastVisibleColumnProperty property for the specified object.
        /// </summary>
        /// <param name="element">
        /// The object to which the property value is written.
        /// </param>
        /// <param name="value">
        /// The value of the property, <see cref="IsLastVisibleColumnProperty"/>.
        /// </param>
        internal static void SetIsLastVisibleColumn(DependencyObject element, bool value)
        {
            // Writes through the internal key, because SetValue on the public identifier of a
            // read-only property throws. The property has no change callback, so the value stays
            // on the element and is copied nowhere.
            element.SetValue(IsLastVisibleColumnPropertyKey, value);
        }

        #endregion IsLastVisibleColumn

        #region IsMouseOverCell

        /// <summary>
        /// Identifies the IsMouseOverCell attached property. This field is read-only.
        /// </summary>
        /// <returns>
        /// The identifier for the IsMouseOverCell attached property.
        /// </returns>
        public static readonly DependencyProperty IsMouseOverCellProperty =
            DependencyProperty.RegisterAttached(
                "IsMouseOverCell",
                typeof(bool),
                typeof(DataGridColumnAttachments),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    OnIsMouseOverCellChanged));

        /// <summary>
        /// Gets the value of the IsMouseOverCell property for the specified object.
        /// </summary>
        /// <returns>
        /// True, if the mouse pointer is over the specified cell or over a cell of the specified column.
        /// </returns>
        /// <param name="element">
        /// The object from which to read the property value.
        /// </param>
        public static bool GetIsMouseOverCell(DependencyObject element)
        {
            return (bool)element.GetValue(IsMouseOverCellProperty);
        }

        #endregion IsMouseOverCell

        #region IsMouseOverHeader

        /// <summary>
        /// Identifies the IsMouseOverHeader attached property. This field is read-only.
        /// </summary>
        /// <returns>
        /// The identifier for the IsMouseOverHeader attached property.
        /// </returns>
        public static readonly DependencyProperty IsMouseOverHeaderProperty =
            DependencyProperty.RegisterAttached(
                "IsMouseOverHeader",
                typeof(bool),
                typeof(DataGridColumnAttachments),
                new PropertyMetadata(
                    false,
                    OnIsMouseOverHeaderChanged));

        /// <summary>
        /// Gets the value of the IsMouseOverHeader property for the specified object.
        /// </summary>
        /// <returns>
        /// True, if the specified DependencyObject is a column header and mouse pointer is over the header.
        /// </returns>
        /// <param name="element">
        /// The object from which to read the property value.
        /// </param>
        public static bool GetIsMouseOverHeader(DependencyObject element)
        {
            return (bool)element.GetValue(IsMouseOverHeaderProperty);
        }

        /// <summary>
        /// Sets the value of the IsCellSelectedProperty property for the specified object.
        /// </summary>
        /// <param name="element">
        /// The object to which the property value is written.
        /// </param>
        /// <param name="value">
        /// The value of the property, <see cref="IsCellSelectedProperty"/>.
        /// </param>
        public static void SetIsCellSelected(DependencyObject element, bool value)
        {
            // Plain SetValue: the local value written here replaces any style or trigger value on
            // that element. When the element is a cell, the write starts the copy to the cell's
            // column.
            element.SetValue(IsCellSelectedProperty, value);
        }

        /// <summary>
        /// Sets the value of the IsHeaderSelectedProperty property for the specified object.
        /// </summary>
        /// <param name="element">
        /// The object to which the property value is written.
        /// </param>
        /// <param name="value">
        /// The value of the property, <see cref="IsHeaderSelectedProperty"/>.
        /// </param>
        public static void SetIsHeaderSelected(DependencyObject element, bool value)
        {
            // Also called by the header's OnClick with the column itself as target. That sets the
            // column state without going through a header.
            element.SetValue(IsHeaderSelectedProperty, value);
        }

        /// <summary>
        /// Sets the value of the IsMouseOverCellProperty property for the specified object.
        /// </summary>
        /// <param name="element">
        /// The object to which the property value is written.
        /// </param>
        /// <param name="value">
        /// The value of the property, <see cref="IsMouseOverCellProperty"/>.
        /// </param>
        public static void SetIsMouseOverCell(DependencyObject element, bool value)
        {
            element.SetValue(IsMouseOverCellProperty, value);
        }

        /// <summary>
        /// Sets the value of the IsMouseOverHeaderProperty property for the specified object.
        /// </summary>
        /// <param name="element">
        /// The object to which the property value is written.
        /// </param>
        /// <param name="value">
        /// The value of the property, <see cref="IsMouseOverHeaderProperty"/>.
        /// </param>
        public static void SetIsMouseOverHeader(DependencyObject element, bool value)
        {
            // Writing the value the property already holds raises no change callback. For example,
            // a second true on the same header does not write to the column again.
            element.SetValue(IsMouseOverHeaderProperty, value);
        }

        #endregion IsMouseOverHeader
        #endregion Public Interface

        #region Non-Public Methods
        /// <summary>
        /// Only a DataGridCell passes the cast. Anything else (a column, a row, any other element)
        /// leaves column null and is ignored. This also ends the chain when the copied value itself
        /// lands on the column, so the copy never loops.
        /// </summary>
        private static void OnIsCellSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cell = d as DataGridCell;
            // A cell with no Column keeps the value only on itself, and no column is touched.
            DataGridColumn column = cell?.Column;
            if (column != null)
            {
                // Example: cells A and B belong to one column. A changes to true, so the column
                // becomes true. B then changes to false, so the column becomes false even though A
                // is still true. The column follows the last cell whose value changed.
                SetIsCellSelected(column, (bool)e.NewValue);
            }
        }

        /// <summary>
        /// Same pattern for headers. Only this library's DataGridColumnHeader passes the cast.
        /// </summary>
        private static void OnIsHeaderSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var header = d as DataGridColumnHeader;
            // The header's DataGridColumn is filled only between its OnPrepareContainer and
            // OnClearContainer calls. Outside that window the value stays on the header alone.
            DataGridColumn column = header?.DataGridColumn;
            if (column != null)
            {
                SetIsHeaderSelected(column, (bool)e.NewValue);
            }
        }

        private static void OnIsMouseOverCellChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cell = d as DataGridCell;
            DataGridColumn column = cell?.Column;
            if (column != null)
            {
                // As with selection, the column's mouse-over value is the one most recently
                // changed on any of its cells. The column value does not combine the values of all
                // its cells.
                SetIsMouseOverCell(column, (bool)e.NewValue);
            }
        }

        private static void OnIsMouseOverHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var header = d as DataGridColumnHeader;
            DataGridColumn column = header?.DataGridColumn;
            if (column != null)
            {
                // Mirrors the header's mouse-over state onto its column, so column-level styles
                // can react when the pointer is over the header.
                SetIsMouseOverHeader(column, (bool)e.NewValue);
            }
        }
        #endregion Non-Public Methods
    }
}

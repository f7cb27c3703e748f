/*
 * Holds the placement data of one DataGridColumn for column reordering: its display index, a row
 * index, a column index, and the header edge where a drop bar sits. The state is stored per
 * element in a read-only attached property. GetDisplayState reads it and refreshes Index from the
 * column's current DisplayIndex. Code in this assembly writes it through SetDisplayState or takes
 * an independent snapshot with GetDisplayStateCopy. Equality compares only the three indices.
 * Changes made through the public setters raise PropertyChanged, so bindings such as the drop
 * indicator's DisplayState can follow them.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Represents the state of a DataGridColumn instance which might impact its potential rearrangement.
    /// </summary>
    [DebuggerDisplay("{Edge} R{rowIndex}, C{columnIndex}")]
    public sealed class DataGridColumnDisplayState : INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// The coerce callback turns a written null into a fresh state object, so SetDisplayState
        /// with null never stores null. The key is private to this class, so SetDisplayState is the
        /// only way to write the value.
        /// </summary>
        private static readonly DependencyPropertyKey DisplayStatePropertyKey =
            DependencyProperty.RegisterAttachedReadOnly(
                "DisplayState",
                typeof(DataGridColumnDisplayState),
                typeof(DataGridColumnDisplayState),
                new PropertyMetadata(null)
                {
                    CoerceValueCallback = OnCoerceDisplayState
                });

        /// <summary>
        /// All three indices start at -1. The coerce callback and GetDisplayState assign these
        /// fields directly, bypassing the setters, so those assignments raise no PropertyChanged.
        /// </summary>
        private int columnIndex;
        private int index;
        private int rowIndex;
        #endregion Private Fields

        #region Public Fields
        /// <summary>
        /// Identifies the DisplayState attached property.
        /// </summary>
        public static readonly DependencyProperty DisplayStateProperty = DisplayStatePropertyKey.DependencyProperty;
        #endregion Public Fields

        #region Public Constructors
        public DataGridColumnDisplayState()
        {
            index = -1;
            rowIndex = -1;
            columnIndex = -1;
        }
        #endregion Public Constructors

        #region Private Constructors
        /// <summary>
        /// Copies only the three indices. Edge is left at its default, and the copy starts with no
        /// PropertyChanged subscribers. Later changes to either object do not reach the other.
        /// </summary>
        private DataGridColumnDisplayState(DataGridColumnDisplayState other)
        {
            index = other.Index;
            rowIndex = other.RowIndex;
            columnIndex = other.ColumnIndex;
        }
        #endregion Private Constructors

        #region Public Events
        /// <summary>
        /// Occurs when a property value has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Public Events

        #region Public Properties
        /// <summary>
        /// Gets or sets the value of (a derived) column index.
        /// </summary>
        /// <value>
        /// Default value is -1.
        /// </value>
        public int ColumnIndex
        {
            get
            {
                return this.columnIndex;
            }

            set
            {
                // An unchanged value raises no PropertyChanged, so bindings are only notified of
                // real changes.
                if (this.columnIndex != value)
                {
                    this.columnIndex = value;
                    this.RaisePropertyChanged(nameof(this.ColumnIndex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of a column's display index.
        /// </summary>
        /// <value>
        /// Default value is -1.
        /// </value>
        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                if (this.index != value)
                {
                    this.index = value;
                    this.RaisePropertyChanged(nameof(this.Index));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of a row index.
        /// </summary>
        /// <value>
        /// Default value is -1.
        /// </value>
        public int RowIndex
        {
            get
            {
                return this.rowIndex;
            }

            set
            {
                if (this.rowIndex != value)
                {
                    this.rowIndex = value;
                    this.RaisePropertyChanged(nameof(this.RowIndex));
                }
            }
        }
        #endregion Public Properties

        #region Appendix
        #region Public Properties
        /// <summary>
        /// Gets or sets the edge of the header cell on which sits the drop indicator.
        /// </summary>
        internal Edge Edge { get; set; }
        #endregion Public Properties
        #endregion Appendix

        #region Public Methods
        #region Attached Properties

        /// <summary>
        /// Gets the value of the DisplayState property for the specified object.
        /// </summary>
        /// <returns>
        /// The display state of a column.
        /// </returns>
        /// <param name="element">
        /// The object from which to read the display state.
        /// </param>
        public static DataGridColumnDisplayState GetDisplayState(DependencyObject element)
        {
            DataGridColumnDisplayState displayState
                = (DataGridColumnDisplayState)element.GetValue(DisplayStateProperty);

            // A stored null is returned as is, without any refresh.
            if (displayState == null)
            {
                return null;
            }

            var column = element as DataGridColumn;
            if (column != null)
            {
                // Index is refreshed from the live DisplayIndex on every read. The field is
                // written directly, so no PropertyChanged is raised. Example: after a column moves
                // from display index 2 to 4, the next read returns Index 4, while RowIndex and
                // ColumnIndex keep their old values.
                displayState.index = column.DisplayIndex;
            }

            return displayState;
        }
        #endregion Attached Properties
        #endregion Public Methods

        #region Appendix
        #region Operators

        public static bool operator ==(DataGridColumnDisplayState a, DataGridColumnDisplayState b)
        {
            // Two nulls are equal, and one null differs from any state. ReferenceEquals is used
            // because == here would call this operator again.
            if (ReferenceEquals(a, null) && ReferenceEquals(b, null))
            {
                return true;
            }

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(DataGridColumnDisplayState a, DataGridColumnDisplayState b)
        {
            return !(a == b);
        }
        #endregion Operators

        #region Public Methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Equality covers ColumnIndex, Index and RowIndex only. Two states that differ only in
            // Edge are equal.
            return obj is DataGridColumnDisplayState && this.Equals((DataGridColumnDisplayState)obj);
        }

        public override int GetHashCode()
        {
            // Mixes the three indices with the multiplier 397, wrapping on overflow. Example with
            // ColumnIndex 1, Index 2, RowIndex 3: 1*397 = 397; 397^2 = 399; 399*397 = 158403;
            // 158403^3 = 158400.
            int hashCode = this.columnIndex;
            hashCode = (hashCode * 397) ^ this.index;
            hashCode = (hashCode * 397) ^ this.rowIndex;
            return hashCode;
        }
        #endregion Public Methods

        #region Attached Properties

        internal static DataGridColumnDisplayState GetDisplayStateCopy(DependencyObject element)
        {
            // Returns a separate object with the same indices. The caller can change the copy
            // without altering the state stored on the element.
            DataGridColumnDisplayState displayState = GetDisplayState(element);
            return displayState == null
                ? (DataGridColumnDisplayState)OnCoerceDisplayState(element, null)
                : new DataGridColumnDisplayState(displayState);
        }

        internal static void SetDisplayState(DependencyObject element, DataGridColumnDisplayState value)
        {
            element.SetValue(DisplayStatePropertyKey, value);
        }
        #endregion Attached Properties

        #region Non-Public Methods
        private static object OnCoerceDisplayState(DependencyObject d, object basevalue)
        {
            if (basevalue == null)
            {
                // Fills a fresh state when null is written. A column at display index 0 starts at
                // row 0, column 0. Any other column, for example display index 3, gets Index 3 and
                // keeps RowIndex and ColumnIndex at -1. A non-column element keeps all three at
                // -1.
                var displayState = new DataGridColumnDisplayState();
                var column = d as DataGridColumn;
                if (column != null)
                {
                    displayState.index = column.DisplayIndex;
                    if (column.DisplayIndex == 0)
                    {
                        displayState.rowIndex = 0;
                        displayState.columnIndex = 0;
                    }
                }

                return displayState;
            }

            return basevalue;
        }
        #endregion Non-Public Methods

        #region Private Methods
        private bool Equals(DataGridColumnDisplayState other)
        {
            return this.columnIndex == other.columnIndex
                && this.index == other.index
                && this.rowIndex == other.rowIndex;
        }

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copies the delegate first, so a handler removed between the null check and the call
            // cannot lead to a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Private Methods
        #endregion Appendix
    }
}

/*
 * A separator control drawn as the bar that marks where a dragged column header can be dropped. It
 * carries a column's DataGridColumnDisplayState so its style or triggers can read the drop
 * position. By default it takes the built-in DataGrid drop-separator style. Its minimum width and
 * height are coerced so a near-zero minimum becomes 2.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using Ixtera.GARVEREN.Extensions;

    /// <summary>
    /// Represents a bar that indicates that a column header could be dropped.
    /// </summary>
    internal class DataGridColumnDropIndicator : Separator
    {
        #region Public Fields
        /// <summary>
        /// Identifies the DisplayState dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayStateProperty;
        #endregion Public Fields

        #region Public Constructors

        static DataGridColumnDropIndicator()
        {
            // A plain property with no callbacks, meant to be bound to the column's DisplayState
            // attached property. Changes inside the bound state object raise PropertyChanged on
            // that object, not a change on this property.
            DisplayStateProperty = DependencyProperty.Register(
                "DisplayState", 
                typeof(DataGridColumnDisplayState), 
                typeof(DataGridColumnDropIndicator), 
                new PropertyMetadata(null));

            // Uses the drop-separator style key of WPF's own DataGridColumnHeader. The indicator
            // therefore looks like the standard drop bar unless another style replaces it.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DataGridColumnDropIndicator),
                new FrameworkPropertyMetadata(System.Windows.Controls.Primitives.DataGridColumnHeader.ColumnHeaderDropSeparatorStyleKey));
            // The null argument selects the overload that takes a property-changed callback and a
            // coerce callback. Only coercion is added, and the inherited default of MinWidth is
            // left unchanged.
            FrameworkElement.MinWidthProperty.OverrideMetadata(
                typeof(DataGridColumnDropIndicator),
                new FrameworkPropertyMetadata(null, OnCoerceMinWidth));
            FrameworkElement.MinHeightProperty.OverrideMetadata(
                typeof(DataGridColumnDropIndicator),
                new FrameworkPropertyMetadata(null, OnCoerceMinHeight));
        }
        #endregion Public Constructors

        #region Public Properties
        /// <summary>
        /// Gets or sets the display state of a column.
        /// </summary>
        /// <value>
        /// Bind this property to the DisplayState attached property.
        /// </value>
        public DataGridColumnDisplayState DisplayState
        {
            get
            {
                return (DataGridColumnDisplayState)GetValue(DisplayStateProperty);
            }

            set
            {
                SetValue(DisplayStateProperty, value);
            }
        }
        #endregion Public Properties

        #region Non-Public Methods

        private static object OnCoerceMinHeight(DependencyObject d, object baseValue)
        {
            // A MinHeight that DoubleExtensions.IsClose reports as close to 0 becomes 2.0. For
            // example, 0 gives 2, while 1 or 5 pass through unchanged.
            if (DoubleExtensions.IsClose(0.0, (double)baseValue))
            {
                return 2.0;
            }

            return baseValue;
        }

        /// <summary>
        /// Same rule as OnCoerceMinHeight, applied to MinWidth.
        /// </summary>
        private static object OnCoerceMinWidth(DependencyObject d, object baseValue)
        {
            if (DoubleExtensions.IsClose(0.0, (double)baseValue))
            {
                return 2.0;
            }

            return baseValue;
        }
        #endregion Non-Public Methods
    }
}

/*
 * Extends the WPF DataGridColumnHeader with its own default style, position flags, a
 * dependency-property copy of its column, and forwarding of mouse input to the hosting
 * DataGridColumnHeadersPresenter. The presenter is found lazily from the item container chain.
 * Left-button down and up, moves and capture loss are passed to it, and all but moves are then
 * marked handled. OnPrepareContainer and OnClearContainer fill and clear the DataGridColumn
 * property, which DataGridColumnAttachments reads when copying this header's states onto the
 * column. A click that is not suppressed marks the column as header-selected.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    /// <summary>
	/// Represents a header for a DataGrid column.
	/// </summary>
    [TemplatePart(Name = LeftHeaderGripperTemplateName, Type = typeof(Thumb))]
    [TemplatePart(Name = RightHeaderGripperTemplateName, Type = typeof(Thumb))]
    [TemplatePart(Name = HitTestTemplateName, Type = typeof(FrameworkElement))]
    public class DataGridColumnHeader : System.Windows.Controls.Primitives.DataGridColumnHeader
    {
        #region Private Fields
        /// <summary>
        /// Names of the template parts listed in the TemplatePart attributes. Only PART_HitTest is
        /// looked up in this class.
        /// </summary>
        private const string LeftHeaderGripperTemplateName = "PART_LeftHeaderGripper";
        private const string RightHeaderGripperTemplateName = "PART_RightHeaderGripper";
        private const string HitTestTemplateName = "PART_HitTest";

        /// <summary>
        /// Cache for ParentPresenter. It stays null until a presenter is found.
        /// </summary>
        private DataGridColumnHeadersPresenter parentPresenter;
        #endregion Private Fields

        #region Public Constructors

        static DataGridColumnHeader()
        {
            // Points the default style key at this subclass, so the theme style for this type is
            // used instead of the base header's style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DataGridColumnHeader),
                new FrameworkPropertyMetadata(typeof(DataGridColumnHeader)));
        }
        #endregion Public Constructors

        #region Public Fields
		/// <summary>
		/// Identifies the DataGridColumn dependency property key.
		/// </summary>
        protected static readonly DependencyPropertyKey DataGridColumnPropertyKey
            = DependencyProperty.RegisterReadOnly(
                "DataGridColumn",
                typeof(DataGridColumn),
                typeof(DataGridColumnHeader),
                new PropertyMetadata(null));

		/// <summary>
        /// Identifies the DataGridColumn dependency property.
        /// </summary>
        public static readonly DependencyProperty DataGridColumnProperty = DataGridColumnPropertyKey.DependencyProperty;

        /// <summary>
		/// Identifies the IsFirstColumn dependency property key.
		/// </summary>
        protected static readonly DependencyPropertyKey IsFirstColumnPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "IsFirstColumn",
                typeof(bool),
                typeof(DataGridColumnHeader),
                new PropertyMetadata(false));

		/// <summary>
        /// Identifies the IsFirstColumn dependency property.
        /// </summary>
        /// <remarks>
		/// Gets a value indicating whether this column is the first column of a visual grid.
		/// </remarks>
		public static readonly DependencyProperty IsFirstColumnProperty = IsFirstColumnPropertyKey.DependencyProperty;

        /// <summary>
		/// Identifies the IsFirstRow dependency property key.
		/// </summary>
        protected static readonly DependencyPropertyKey IsFirstRowPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "IsFirstRow",
                typeof(bool),
                typeof(DataGridColumnHeader),
                new PropertyMetadata(false));

		/// <summary>
        /// Identifies the IsFirstRow dependency property.
        /// </summary>
        /// <remarks>
		/// Gets a value indicating whether this column header is the first visible column header of the column header row.
		/// </remarks>
		public static readonly DependencyProperty IsFirstRowProperty = IsFirstRowPropertyKey.DependencyProperty;

        /// <summary>
		/// Identifies the IsLastColumn dependency property key.
		/// </summary>
        protected static readonly DependencyPropertyKey IsLastColumnPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "IsLastColumn",
                typeof(bool),
                typeof(DataGridColumnHeader),
                new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the IsLastColumn dependency property.
		/// </summary>
		public static readonly DependencyProperty IsLastColumnProperty = IsLastColumnPropertyKey.DependencyProperty;

        /// <summary>
		/// Identifies the IsLastRow dependency property key.
		/// </summary>
        protected static readonly DependencyPropertyKey IsLastRowPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "IsLastRow",
                typeof(bool),
                typeof(DataGridColumnHeader),
                new PropertyMetadata(false));

		/// <summary>
        /// Identifies the IsLastRow dependency property.
        /// </summary>
        /// <remarks>
		/// Gets a value indicating whether this column is the last visible row.
		/// </remarks>
		public static readonly DependencyProperty IsLastRowProperty = IsLastRowPropertyKey.DependencyProperty;
        #endregion Public Fields

        #region Public Properties
		/// <summary>
		/// Gets the column associated with this header, of which this header is an instance.
		/// </summary>
		/// <value>
        /// The column associated with this header.
        /// </value>
		public DataGridColumn DataGridColumn
		{
			get
			{
				return (DataGridColumn)GetValue(DataGridColumnProperty);
			}

			// Private setter: within this class only OnPrepareContainer and OnClearContainer
			// change the value, writing through the protected key.
			private set
			{
				SetValue(DataGridColumnPropertyKey, value);
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether this column is the first column of a visual grid.
        /// </summary>
        /// <value>
        /// True, if this column is column #0 of its parent visual grid; otherwise False.
        /// </value>
        public bool IsFirstColumn
		{
			get
			{
				return (bool)GetValue(IsFirstColumnProperty);
			}

			// This public setter writes through the protected key. Any caller can change the flag,
			// even though the property is registered read-only.
			set
			{
				SetValue(IsFirstColumnPropertyKey, value);
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether this column header is the first visible column header of the column
        /// header row.
        /// </summary>
        /// <value>
        /// True, if this column is the first of its parent column header row (whether or not "first" means physically
        /// leftmost); otherwise False.
        /// </value>
        public bool IsFirstRow
		{
			get
			{
				return (bool)GetValue(IsFirstRowProperty);
			}

            // Writable only from this assembly or from subclasses, unlike IsFirstColumn and
            // IsLastColumn, whose setters are public.
            protected internal set
            {
                SetValue(IsFirstRowPropertyKey, value);
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether this column header's Display index is DataGrid.Columns.Count - 1.
        /// </summary>
        /// <value>
        /// True, if this column is the last column of its parent visual grid; otherwise False.
        /// </value>
        public bool IsLastColumn
		{
			get
			{
				return (bool)GetValue(IsLastColumnProperty);
			}

			set
			{
				SetValue(IsLastColumnPropertyKey, value);
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether this column row is the last visible row.
        /// </summary>
        /// <value>
        /// True, if this column is the last of its parent column header row (whether or not "last" means physically
        /// rightmost); otherwise False.
        /// </value>
        public bool IsLastRow
		{
			get
			{
				return (bool)GetValue(IsLastRowProperty);
			}

            protected internal set
            {
                SetValue(IsLastRowPropertyKey, value);
			}
        }
        #endregion Public Properties

        #region Internal Properties
        /// <summary>
        /// The element named PART_HitTest, set in OnApplyTemplate. It is null before the template
        /// is applied, and also when the template has no such part or the part is not a
        /// FrameworkElement.
        /// </summary>
        internal FrameworkElement HitTestElement { get; private set; }

        /// <summary>
        /// While true, OnClick returns at once. Neither the base click handling nor the
        /// header-selected update runs.
        /// </summary>
        internal bool SuppressClickEvent { get; set; }
        #endregion Internal Properties

        #region Private Properties
        private DataGridColumnHeadersPresenter ParentPresenter
        {
            get
            {
                // A failed lookup stores null, so the search repeats on each access until a
                // presenter is found. Once found, it is never looked up again.
                if (this.parentPresenter == null)
                {
                    this.parentPresenter
                        = ItemsControl.ItemsControlFromItemContainer(this) as DataGridColumnHeadersPresenter;
                }

                return this.parentPresenter;
            }
        }
        #endregion Private Properties

        #region Public Methods
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            HitTestElement = GetTemplateChild(HitTestTemplateName) as FrameworkElement;
        }
        #endregion Public Methods

        #region Non-Public Methods
        protected override void OnClick()
        {
            if (this.SuppressClickEvent)
            {
                return;
            }

            base.OnClick();

            // Writes the selected state straight onto the column rather than onto the header.
            // Because the column is not a header, OnIsHeaderSelectedChanged copies nothing
            // further. Nothing in this class sets the state back to false.
            DataGridColumnAttachments.SetIsHeaderSelected(Column, true);
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            // The base handler runs first. If there is no presenter, the event is left unhandled.
            // Otherwise the presenter is told and the event is marked handled, so it routes no
            // further.
            base.OnLostMouseCapture(e);

            DataGridColumnHeadersPresenter headersPresenter = ParentPresenter;
            if (headersPresenter == null)
            {
                return;
            }

            headersPresenter.OnHeaderLostMouseCapture(e);
            e.Handled = true;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            DataGridColumnHeadersPresenter headersPresenter = ParentPresenter;
            if (headersPresenter == null)
            {
                return;
            }

            // In Hover mode the mouse is captured on press. Later moves and the button-up then
            // keep arriving at this header, and are forwarded to the presenter, even after the
            // pointer leaves it.
            if (ClickMode == ClickMode.Hover && e.ButtonState == MouseButtonState.Pressed)
            {
                CaptureMouse();
            }

            headersPresenter.OnHeaderMouseLeftButtonDown(e);
            e.Handled = true;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            DataGridColumnHeadersPresenter headersPresenter = ParentPresenter;
            if (headersPresenter == null)
            {
                return;
            }

            headersPresenter.OnHeaderMouseLeftButtonUp(e);
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Unlike the other handlers, this one tells the presenter before the base handler
            // runs, and it does not mark the event handled. When no presenter is found, the method
            // returns before base.OnMouseMove, so the base move handling is skipped as well.
            DataGridColumnHeadersPresenter headersPresenter = ParentPresenter;
            if (headersPresenter == null)
            {
                return;
            }

            headersPresenter.OnHeaderMouseMove(e);

            base.OnMouseMove(e);
        }
        #endregion Non-Public Methods

        #region Protected Methods
        /// <summary>
        /// Clears the column associated with this header.
        /// </summary>
        protected internal void OnClearContainer()
        {
            // From here on, IsHeaderSelected and IsMouseOverHeader changes on this header find no
            // column and are no longer copied anywhere.
            DataGridColumn = null;
        }

        /// <summary>
        /// Prepares the content of a column header to prepare it for use.
        /// </summary>
        protected internal void OnPrepareContainer()
        {
            // Copies the base Column into the DataGridColumn dependency property. From then on
            // DataGridColumnAttachments forwards this header's states to that column.
            DataGridColumn = Column;
        }
        #endregion Protected Methods
    }
}

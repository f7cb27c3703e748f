/*
 * Extends TextBox with a hint text that shows while Text is null or empty, a unit label placed
 * just after the typed or hint text, and a reset button that clears Text. Every input that affects
 * layout (Text, focus, IsEnabled, IsReadOnly, Padding, Watermark, TextLeftOffset,
 * TextToUnitOffset) leads to the instance OnDependencyPropertyChanged. That method recomputes the
 * two visibility fields and announces the three computed margins so that bindings on them re-read.
 * The margins have no storage; each read rebuilds them from font, padding and offsets. The Loaded
 * handler runs the same refresh once, so the state is correct even before any property has
 * changed.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    using Ixtera.GARVEREN.Commands;
    using Ixtera.GARVEREN.Extensions;

    /// <summary>
    ///     This <see cref="TextBox" /> displays a watermark when empty. <br /><br />
    ///     You can use this watermark in conjunction with a MVVM framework or because <b>WPF</b> is a great out-of-the-box
    ///     solution. <br /><br />
    ///     This watermark is <b>NOT reversible</b>. This means that the *watermark* will be the text displayed when the
    ///     <see cref="P:System.Windows.Controls.TextBox.Text" /> value is  <see langword="null" /> or
    ///     <see cref="F:System.String.Empty" />.
    /// </summary>
    public class WatermarkTextBox : TextBox, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        ///     Identifies the <see cref="Watermark" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty;

        /// <summary>
        ///     Identifies the <see cref="WatermarkForeground" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkForegroundProperty;

        /// <summary>
        ///     Identifies the <see cref="MultiLine" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MultiLineProperty;

        /// <summary>
        ///     Identifies the <see cref="ResetButtonStyle" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ResetButtonStyleProperty;

        /// <summary>
        ///     Identifies the <see cref="ShowResetButton" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowResetButtonProperty;

        /// <summary>
        ///     Identifies the <see cref="Unit" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnitProperty;

        /// <summary>
        ///     Identifies the <see cref="TextLeftOffset" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextLeftOffsetProperty;

        /// <summary>
        ///     Identifies the <see cref="TextToUnitOffset" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty TextToUnitOffsetProperty;

        /// <summary>
        ///     The <b>reset</b> button visibility private <see lanword="field" />.
        /// </summary>
        private Visibility resetButtonVisibility;

        /// <summary>
        ///     The <b>watermark</b> visibility private <see lanword="field" />.
        /// </summary>
        private Visibility watermarkVisibility;

        #endregion

        #region Construction

        /// <summary>
        ///     Performs static construction of the <see cref="WatermarkTextBox" /> class.
        /// </summary>
        static WatermarkTextBox()
        {
            // Watermark has a change callback because the hint's visibility and UnitMargin, which
            // measures the hint text, both depend on it.
            WatermarkProperty = DependencyProperty.Register(
                "Watermark",
                typeof(string),
                typeof(WatermarkTextBox),
                new PropertyMetadata(null, OnWatermarkPropertyChanged));
            // No change callback; nothing in this class reads the brush.
            WatermarkForegroundProperty = DependencyProperty.Register(
                "WatermarkForeground",
                typeof(Brush),
                typeof(WatermarkTextBox),
                new PropertyMetadata(null));
            // The callback fires only when the value differs from the default false, which is why
            // the Loaded handler also applies MultiLine explicitly.
            MultiLineProperty = DependencyProperty.Register(
                "MultiLine",
                typeof(bool),
                typeof(WatermarkTextBox),
                new PropertyMetadata(false, OnMultiLinePropertyChanged));
            ResetButtonStyleProperty = DependencyProperty.Register(
                "ResetButtonStyle",
                typeof(Style),
                typeof(WatermarkTextBox),
                new PropertyMetadata(null));
            // Switching this on or off runs the refresh, so ResetButtonVisibility follows at once.
            ShowResetButtonProperty = DependencyProperty.Register(
                "ShowResetButton",
                typeof(bool),
                typeof(WatermarkTextBox),
                new PropertyMetadata(false, OnDependencyPropertyChanged));
            // Unit needs no callback: its position comes from UnitMargin, which never reads the
            // unit string itself.
            UnitProperty = DependencyProperty.Register(
                "Unit",
                typeof(string),
                typeof(WatermarkTextBox),
                new PropertyMetadata(null));
            // Default 0. The offset is added to the scroll viewer margin, to the hint margin and,
            // through GetTextWidth, to the unit position, so all three move together.
            TextLeftOffsetProperty = DependencyProperty.Register(
                "TextLeftOffset",
                typeof(int),
                typeof(WatermarkTextBox),
                new PropertyMetadata(0, TextLeftOffsetPropertyChanged));
            // The default is cast to double because a dependency property's default must match its
            // registered type exactly, and an int 5 would make Register throw. It is the gap
            // between the end of the text or hint and the unit label.
            TextToUnitOffsetProperty = DependencyProperty.Register(
                "TextToUnitOffset",
                typeof(double),
                typeof(WatermarkTextBox),
                new PropertyMetadata((double)5, OnTextToUnitPropertyChanged));
            var t = typeof(WatermarkTextBox);
            // Points the default style lookup at this type, so its theme style supplies the
            // template, which must contain the PART_ContentHost scroll viewer used in
            // OnApplyTemplate.
            DefaultStyleKeyProperty.OverrideMetadata(t, new FrameworkPropertyMetadata(t));
            // Makes Hidden the default horizontal scrollbar setting for this type only; a value
            // set on an instance or in a style still wins.
            HorizontalScrollBarVisibilityProperty.OverrideMetadata(
                t,
                new FrameworkPropertyMetadata(ScrollBarVisibility.Hidden));
            // These overrides attach callbacks to inherited properties so that changes to Text,
            // IsReadOnly, IsEnabled and Padding reach the refresh; Padding matters because every
            // margin is built from it.
            TextProperty.OverrideMetadata(t, new FrameworkPropertyMetadata(OnTextPropertyChanged));

            IsReadOnlyProperty.OverrideMetadata(
                t,
                new FrameworkPropertyMetadata(OnDependencyPropertyChanged));
            IsEnabledProperty.OverrideMetadata(
                t,
                new FrameworkPropertyMetadata(OnDependencyPropertyChanged));
            PaddingProperty.OverrideMetadata(
                t,
                new FrameworkPropertyMetadata(OnDependencyPropertyChanged));
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="WatermarkTextBox" /> class.
        /// </summary>
        public WatermarkTextBox()
        {
            // Loaded performs the first full refresh; until then both visibility fields hold
            // Visibility.Visible, the enum's zero value.
            this.Loaded += this.WatermarkTextBoxLoaded;
            // The command clears Text through OnReset; it is created once here and never replaced.
            ResetCommand = new DelegateCommand(this.OnReset);
        }

        #endregion

        #region Public Events

        /// <summary>
        ///     Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets a value indicating whether this instance has content.
        /// </summary>
        public bool HasContent => !string.IsNullOrEmpty(this.Text);

        /// <summary>
        ///     Gets a value indicating whether this <see cref="WatermarkTextBox" /> has a multiple lines content.
        /// </summary>
        /// <value>
        ///     <c>true</c> if <see cref="MultiLine" /> [has multiple lines]; otherwise, <c>false</c>.
        /// </value>
        public bool MultiLine
        {
            get => (bool)this.GetValue(MultiLineProperty);
            set => this.SetValue(MultiLineProperty, value);
        }

        /// <summary>
        ///     Gets or sets the reset button style.
        /// </summary>
        /// <value>
        ///     The reset button style.
        /// </value>
        public Style ResetButtonStyle
        {
            get => (Style)this.GetValue(ResetButtonStyleProperty);
            set => this.SetValue(ResetButtonStyleProperty, value);
        }

        /// <summary>
        ///     Gets the <b>reset</b> button visibility.
        /// </summary>
        /// <value>
        ///     The <b>reset</b> button visibility.
        /// </value>
        public Visibility ResetButtonVisibility
        {
            get
            {
                return this.resetButtonVisibility;
            }

            // The setter raises PropertyChanged on every assignment, even when the value is
            // unchanged, so each refresh re-announces it.
            set
            {
                this.resetButtonVisibility = value;
                this.OnPropertyChanged(() => this.ResetButtonVisibility);
            }
        }

        /// <summary>
        ///     Gets the reset command.
        /// </summary>
        /// <value>
        ///     The reset command.
        /// </value>
        public ICommand ResetCommand { get; }

        /// <summary>
        ///     Gets the scroll viewer margin.
        /// </summary>
        /// <value>
        ///     The scroll viewer margin.
        /// </value>
        public Thickness ScrollViewerMargin
        {
            get
            {
                // Adds TextLeftOffset to the left padding and one extra unit to the top. For
                // example, TextLeftOffset 4 and Padding (2,3,2,3) give (6,4,2,3). OnApplyTemplate
                // binds the content host's Padding to this value, so it is the inset of the typed
                // text itself.
                var margin = new Thickness(
                    this.TextLeftOffset + this.Padding.Left,
                    this.Padding.Top + 1,
                    this.Padding.Right,
                    this.Padding.Bottom);
                return margin;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether [show reset button].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [show reset button]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowResetButton
        {
            get => (bool)this.GetValue(ShowResetButtonProperty);
            set => this.SetValue(ShowResetButtonProperty, value);
        }

        /// <summary>
        ///     Gets or sets the left offset of the <see cref="TextBox" /> <see cref="TextBox.Text" />.
        /// </summary>
        [Category("Common")]
        public int TextLeftOffset
        {
            get => (int)this.GetValue(TextLeftOffsetProperty);
            set => this.SetValue(TextLeftOffsetProperty, value);
        }

        /// <summary>
        ///     Gets or sets the text to unit offset.
        /// </summary>
        /// <value>
        ///     The text to unit offset.
        /// </value>
        public double TextToUnitOffset
        {
            get => (double)this.GetValue(TextToUnitOffsetProperty);
            set => this.SetValue(TextToUnitOffsetProperty, value);
        }

        /// <summary>
        ///     Gets or sets unit value.
        /// </summary>
        [Category("Common")]
        public string Unit
        {
            get => (string)this.GetValue(UnitProperty);
            set => this.SetValue(UnitProperty, value);
        }

        /// <summary>
        ///     Gets the unit margin.
        /// </summary>
        /// <value>
        ///     The unit margin.
        /// </value>
        public Thickness UnitMargin
        {
            get
            {
                // Picks where the unit label starts: after the first line of typed text, after
                // empty text when the box is disabled and empty, or after the hint otherwise. A
                // null hint measures as empty, so the unit then sits where the text would begin.
                double leftMargin;

                // Use the text of the first line for measurement, otherwise we will have glitches in the UI especially after typing..
                var lineText = this.GetLineTextIntern(0);
                if (!string.IsNullOrEmpty(lineText))
                {
                    // Example: a first line "12" measuring 14 wide, with TextLeftOffset 4,
                    // Padding.Left 2 and TextToUnitOffset 5, gives 14 + 4 + 2 + 5 = 25. The
                    // disabled empty case gives 0 + 4 + 2 + 5 = 11 with the same settings.
                    leftMargin = this.GetTextWidth(lineText) + this.Padding.Left
                                 + (string.IsNullOrEmpty(lineText) && !this.IsFocused
                                        ? 0
                                        : this.TextToUnitOffset);
                }
                else if (!this.IsEnabled)
                {
                    // If the textbox is disabled, then the watermark wouldn't display and would result in wrong positioning of the unit text
                    // So ignore the watermark for measurement and position the unit text where the cursor would start if there was content in the textbox
                    leftMargin = this.GetTextWidth(string.Empty) + this.Padding.Left + this.TextToUnitOffset;
                }
                else
                {
                    // Don't ignore the watermark for measurement. 
                    // If there is watermark, position unit text at watermark end position, otherwise position it at text start position .
                    leftMargin = this.GetTextWidth(this.Watermark) + this.Padding.Left + this.TextToUnitOffset;
                }

                // Only the left edge varies. Top, right and bottom come straight from Padding,
                // unlike ScrollViewerMargin, which adds one to the top.
                return new Thickness(leftMargin, this.Padding.Top, this.Padding.Right, this.Padding.Bottom);
            }
        }

        /// <summary>
        ///     Gets or sets the watermark.
        /// </summary>
        [Category("Watermark")]
        public string Watermark
        {
            get => (string)this.GetValue(WatermarkProperty);
            set => this.SetValue(WatermarkProperty, value);
        }

        /// <summary>
        ///     Gets or sets the watermark foreground color.
        /// </summary>
        [Category("Watermark")]
        public Brush WatermarkForeground
        {
            get => (Brush)this.GetValue(WatermarkForegroundProperty);
            set => this.SetValue(WatermarkForegroundProperty, value);
        }

        /// <summary>
        ///     Gets the watermark text margin.
        /// </summary>
        /// <value>
        ///     The watermark text margin.
        /// </value>
        public Thickness WatermarkTextMargin
        {
            get
            {
                // Sits two units further right and further down than the raw padding plus
                // TextLeftOffset; with TextLeftOffset 4 and Padding (2,3,2,3) the result is
                // (8,5,2,3).
                var margin = new Thickness(
                    this.TextLeftOffset + this.Padding.Left + 2,
                    this.Padding.Top + 2,
                    this.Padding.Right,
                    this.Padding.Bottom);
                return margin;
            }
        }

        /// <summary>
        ///     Gets or sets the watermark visibility.
        /// </summary>
        /// <value>
        ///     The watermark visibility.
        /// </value>
        public Visibility WatermarkVisibility
        {
            get
            {
                return this.watermarkVisibility;
            }

            set
            {
                this.watermarkVisibility = value;
                this.OnPropertyChanged(() => this.WatermarkVisibility);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Called when a call to <c>ApplyTemplate</c> completes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Set the default style of the reset button.
            if (this.ResetButtonStyle == null)
            {
                // SetCurrentValue fills in the theme's reset-button style without creating a local
                // value or replacing a binding. If the resource is missing or is not a Style, the
                // property stays null.
                this.SetCurrentValue(ResetButtonStyleProperty, this.TryFindResource("GARVEREN_Dialog_Search_TextBox_Button") as Style);
            }

            // The template must contain a ScrollViewer named PART_ContentHost. A missing part
            // makes SetBinding below throw a NullReferenceException, and an element of another
            // type makes this cast throw.
            var scrollViewer = (ScrollViewer)this.GetTemplateChild("PART_ContentHost");
            // The binding reads ScrollViewerMargin by name, with this control as Source. The
            // host's Padding therefore follows each PropertyChanged announcement of that property.
            var binding = new Binding("ScrollViewerMargin")
                              {
                                  Source = this
                              };
            scrollViewer.SetBinding(PaddingProperty, binding);
        }

        /// <summary>
        ///     Called before the <see cref="E:System.Windows.UIElement.GotFocus" /> event occurs.
        /// </summary> 
        /// <param name="e">The event data for the event.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Focus entering or leaving (see OnLostFocus) runs the full refresh, so the visibility
            // fields and margins are recomputed with the current focus state.
            this.OnDependencyPropertyChanged();
        }

        /// <summary>
        ///     Called before the <see cref="E:System.Windows.UIElement.LostFocus" /> event occurs.
        /// </summary>
        /// <param name="e">The event data for the event.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            this.OnDependencyPropertyChanged();
        }

        /// <summary>
        ///     Raises the <see cref="E:PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised; the sender is always this control.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///     Raises the <see cref="E:PropertyChanged" /> event.
        /// </summary>
        /// <typeparam name="T">Return property type.</typeparam>
        /// <param name="expression">property expression.</param>
        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> expression)
        {
            // Turns a lambda such as () => this.WatermarkVisibility into its property name through
            // the GetPropertyName extension, so renaming the property also renames the
            // notification.
            var propertyName = expression.GetPropertyName();
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        ///     Raised when the <see cref="F:System.Windows.Controls.TextBoxBase.IsReadOnlyProperty" /> value changes.
        /// </summary>
        /// <param name="d">The <see cref="T:System.Windows.DependencyObject" /> on which the property has changed value. </param>
        /// <param name="e">Event data that is issued by any event that tracks changes to the effective value of this property.</param>
        private static void OnDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as WatermarkTextBox)?.OnDependencyPropertyChanged();
        }

        /// <summary>
        ///     Raise when <see cref="MultiLine" /> value changes.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Windows.DependencyObject" /> on which the property has changed value.</param>
        /// <param name="e">An <see cref="T:System.Windows.DependencyPropertyChangedEventArgs" /> that contains the event data.</param>
        private static void OnMultiLinePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var textBox = obj as WatermarkTextBox;
            if (textBox == null)
            {
                return;
            }

            // TextWrapping and AcceptsReturn are overwritten each time MultiLine changes, so
            // values set directly on those two properties are lost at that point.
            textBox.SetMultiLine((bool)e.NewValue);
        }

        /// <summary>
        ///     Raised when the <see cref="F:System.Windows.Controls.TextBox.TextProperty" /> value changes.
        /// </summary>
        /// <param name="d">The <see cref="T:System.Windows.DependencyObject" /> on which the property has changed value.</param>
        /// <param name="e">Event data that is issued by any event that tracks changes to the effective value of this property.</param>
        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as WatermarkTextBox;
            if (textBox == null)
            {
                return;
            }

            textBox.SetWatermarkVisibility();
            textBox.SetResetButtonVisibility();
            // HasContent is computed from Text and has no storage, so its change is announced by
            // name here for bindings to re-read.
            textBox.OnPropertyChanged("HasContent");
            // The refresh recomputes both visibilities again, which yields the same values, and
            // announces the three margins, since UnitMargin depends on the width of the first
            // line.
            textBox.OnDependencyPropertyChanged();
        }

        /// <summary>
        ///     Raises the <see cref="E:System.Windows.Controls.TextBox.TextChanged" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Controls.TextChangedEventArgs" /> that contains the event data.</param>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            // The refresh runs only when the whole Text differs from what GetLineTextIntern
            // returns for the first line, for example text with a second line. When they are
            // equal, including before layout when the helper falls back to Text, nothing extra
            // happens here.
            var lineText = this.GetLineTextIntern(0);

            // If data is not linked to view model, TextPropertyChanged won't be triggered and this would result into wrong unit text positioning method relying on this propetty => so update unit positioning aniway
            if (this.Text != lineText)
            {
                this.OnDependencyPropertyChanged();
            }

            // The base call raises TextChanged after the refresh, so handlers see the updated
            // visibility and margins.
            base.OnTextChanged(e);
        }

        /// <summary>
        ///     Raised when the <see cref="P:Ixtera.GARVEREN.Controls.WatermarkTextBox.TextToUnitOffset" /> value changes.
        /// </summary>
        /// <param name="d">The <see cref="T:System.Windows.DependencyObject" /> on which the property has changed value.</param>
        /// <param name="e">Event data that is issued by any event that tracks changes to the effective value of this property.</param>
        private static void OnTextToUnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as WatermarkTextBox;
            if (textBox == null || e.NewValue == null)
            {
                return;
            }

            // A new gap moves only the unit label, but the full refresh is reused.
            textBox.OnDependencyPropertyChanged();
        }

        /// <summary>
        ///     Raises the <see cref="E:WatermarkChanged" /> event.
        /// </summary>
        /// <param name="dependencyObject">The <see cref="T:System.Windows.DependencyObject" />.</param>
        /// <param name="dependencyPropertyChangedEventArgs">
        ///     The <see cref="T:System.Windows.DependencyPropertyChangedEventArgs" /> instance
        ///     containing the event data.
        /// </param>
        private static void OnWatermarkPropertyChanged(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var textBox = dependencyObject as WatermarkTextBox;
            // The hint feeds both SetWatermarkVisibility, where an empty hint collapses it, and
            // the UnitMargin measurement, so both need the refresh.
            textBox?.OnDependencyPropertyChanged();
        }

        /// <summary>
        ///     Raised when the <see cref="P:Ixtera.GARVEREN.Controls.WatermarkTextBox.TextLeftOffset" /> value changes.
        /// </summary>
        /// <param name="d">The <see cref="T:System.Windows.DependencyObject" /> on which the property has changed value.</param>
        /// <param name="e">Event data that is issued by any event that tracks changes to the effective value of this property.</param>
        private static void TextLeftOffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = d as WatermarkTextBox;
            if (textBox == null || e.NewValue == null)
            {
                return;
            }

            // A new left offset shifts all three margins at once.
            textBox.OnDependencyPropertyChanged();
        }

        /// <summary>
        ///     Gets the text width.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>Return the width of text</returns>
        private double GetTextWidth(string text)
        {
            // Measures the text in the control's current font family, style, weight, stretch and
            // size; null or empty text measures zero wide. The brush is required by FormattedText
            // but does not affect the width.
            var ft = new FormattedText(
                string.IsNullOrEmpty(text) ? string.Empty : text,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch),
                this.FontSize,
                Brushes.Black);
            // TextLeftOffset is added here so that UnitMargin starts after the shifted text;
            // callers add Padding.Left themselves.
            return ft.Width + this.TextLeftOffset;
        }

        /// <summary>
        ///     Processes when IsReadOnly or IsEnabled property changes.
        /// </summary>
        private void OnDependencyPropertyChanged()
        {
            // Every callback, focus change and Loaded ends up here. The margin properties have no
            // backing fields, so they are announced by expression after their inputs may have
            // changed, letting bindings such as the host Padding read the new values.
            this.SetWatermarkVisibility();
            this.SetResetButtonVisibility();
            this.RaisePropertyChanged(() => this.ScrollViewerMargin);
            this.RaisePropertyChanged(() => this.WatermarkTextMargin);
            this.RaisePropertyChanged(() => this.UnitMargin);
        }

        /// <summary>
        ///     Executes when <see cref="ResetCommand"/> is executed.
        /// </summary>
        private void OnReset()
        {
            // SetCurrentValue clears the text without removing any binding on Text; the Text
            // callback then collapses the reset button and, when a hint exists, shows it.
            this.SetCurrentValue(TextProperty, string.Empty);
        }

        /// <summary>
        ///     Sets the multi line.
        /// </summary>
        /// <param name="isMultiLine">is <see langword="true" /> if it is a multi line watermark text box. </param>
        private void SetMultiLine(bool isMultiLine)
        {
            // Wrapping and AcceptsReturn switch together: in multi-line mode Enter inserts a new
            // line, and in single-line mode the box does not take Enter.
            this.TextWrapping = isMultiLine ? TextWrapping.Wrap : TextWrapping.NoWrap;
            this.AcceptsReturn = isMultiLine;
        }

        /// <summary>
        ///     Sets the <see cref="ResetButtonVisibility" />.
        /// </summary>
        private void SetResetButtonVisibility()
        {
            // The button shows only when all of these hold: ShowResetButton is true, Text is
            // non-empty, and the control is enabled and not read-only. For example, a read-only
            // box with text keeps it collapsed.
            if (!this.ShowResetButton)
            {
                this.ResetButtonVisibility = Visibility.Collapsed;
                return;
            }

            if (string.IsNullOrEmpty(this.Text) || !this.IsEnabled || this.IsReadOnly)
            {
                this.ResetButtonVisibility = Visibility.Collapsed;
                return;
            }

            this.ResetButtonVisibility = Visibility.Visible;
        }

        /// <summary>
        ///     Sets the watermark visibility.
        /// </summary>
        private void SetWatermarkVisibility()
        {
            // An empty or null hint always collapses. Otherwise the hint shows only while Text is
            // empty and the control is enabled; read-only does not hide it, unlike the reset
            // button.
            if (string.IsNullOrEmpty(this.Watermark))
            {
                this.WatermarkVisibility = Visibility.Collapsed;
                return;
            }

            if (!string.IsNullOrEmpty(this.Text) || !this.IsEnabled)
            {
                this.WatermarkVisibility = Visibility.Collapsed;
                return;
            }

            this.WatermarkVisibility = Visibility.Visible;
        }

        /// <summary>
        ///     The watermark text box loaded event reciever.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">A <see cref="T:System.Windows.RoutedEventArgs" /> that contains the event data.</param>
        private void WatermarkTextBoxLoaded(object sender, RoutedEventArgs e)
        {
            // Applies MultiLine even when it was never changed from false, because the change
            // callback does not run for the default value. It then does the first refresh so that
            // the visibilities and margins match the loaded state. Loaded can fire again when the
            // control re-enters the visual tree, and each run repeats this.
            this.SetMultiLine(this.MultiLine);
            this.OnDependencyPropertyChanged();
        }

        /// <summary>
        /// Returns the line's text when the box reports at least lineIndex + 1 lines, otherwise the
        /// whole Text. LineCount is -1 before layout has run, so an unmeasured box falls back to
        /// Text instead of asking GetLineText for a line that does not exist.
        /// </summary>
        private string GetLineTextIntern(int lineIndex)
        {
            if (this.LineCount >= lineIndex + 1)
            {
                return this.GetLineText(lineIndex);
            }

            return this.Text;
        }
        #endregion
    }
}

/*
 * Provides a WPF search control whose SearchText is bound two-way to a TextBox in its template
 * named PART_Text. It also offers a selectable search scope taken from a collection, a read-only
 * watermark text built from that scope, and a reset command. Changing the scope collection selects
 * its first item, and changes to the selected scope, the watermark member path or the format each
 * re-coerce Watermark, which computes the displayed text. The text binding is rebuilt in
 * OnApplyTemplate and whenever UpdateSourceTrigger changes, but only once the template part has
 * been found. Enter and reset first push any pending explicit-trigger text to SearchText.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Ixtera.GARVEREN.Commands;
    using Ixtera.GARVEREN.Converter;
    using Ixtera.GARVEREN.Extensions;

    /// <summary>
    /// The template supplies the search TextBox under this part name; until it is found,
    /// UpdateTextBinding does nothing.
    /// </summary>
    [TemplatePart(Name = PartNameText, Type = typeof(TextBox))]
    public class SearchBox : Control
    {
        /// <summary>
        /// Nullable on purpose: setting it to null makes OnIsResetButtonVisibleChanged reinstall
        /// the default binding to SearchText when no binding is present.
        /// </summary>
        public static readonly DependencyProperty IsResetButtonVisibleProperty = DependencyProperty.Register(
            nameof(IsResetButtonVisible),
            typeof(bool?),
            typeof(SearchBox),
            new PropertyMetadata(
                default(bool?),
                OnIsResetButtonVisibleChanged));

        /// <summary>
        /// Bubbles up from the control after OnReset has cleared SearchText.
        /// </summary>
        public static readonly RoutedEvent ResetEvent = EventManager.RegisterRoutedEvent(
            "Reset",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(SearchBox));

        public static readonly DependencyProperty SearchDisabledTextProperty = DependencyProperty.Register(
            nameof(SearchDisabledText),
            typeof(string),
            typeof(SearchBox),
            new PropertyMetadata(default(string?)));

        /// <summary>
        /// A change re-coerces SearchScopeWatermarkDisplayMemberPath, which falls back to this path
        /// when it has no value of its own.
        /// </summary>
        public static readonly DependencyProperty SearchScopeDisplayMemberPathProperty = DependencyProperty.Register(
            nameof(SearchScopeDisplayMemberPath),
            typeof(string),
            typeof(SearchBox),
            new PropertyMetadata(
                default(string?),
                OnSearchScopeDisplayMemberPathChanged));

        /// <summary>
        /// Assigning a non-empty sequence selects its first item through OnSearchScopesChanged.
        /// </summary>
        public static readonly DependencyProperty SearchScopesProperty = DependencyProperty.Register(
            nameof(SearchScopes),
            typeof(IEnumerable),
            typeof(SearchBox),
            new PropertyMetadata(
                default(IEnumerable?),
                OnSearchScopesChanged));

        /// <summary>
        /// Coercion replaces null with SearchScopeDisplayMemberPath, and each change re-coerces
        /// Watermark.
        /// </summary>
        public static readonly DependencyProperty SearchScopeWatermarkDisplayMemberPathProperty = DependencyProperty.Register(
            nameof(SearchScopeWatermarkDisplayMemberPath),
            typeof(string),
            typeof(SearchBox),
            new PropertyMetadata(
                default(string?),
                OnSearchScopeWatermarkDisplayMemberPathChanged,
                OnCoerceSearchScopeWatermarkDisplayMemberPath));

        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
            nameof(SearchText),
            typeof(string),
            typeof(SearchBox),
            new PropertyMetadata(default(string?)));

        /// <summary>
        /// Coercion turns null into the first item of SearchScopes, so it stays null only while
        /// SearchScopes is null or empty.
        /// </summary>
        public static readonly DependencyProperty SelectedSearchScopeProperty = DependencyProperty.Register(
            nameof(SelectedSearchScope),
            typeof(object),
            typeof(SearchBox),
            new PropertyMetadata(
                default(object?),
                OnSelectedSearchScopeChanged,
                OnCoerceSelectedSearchScope));

        /// <summary>
        /// Delay in milliseconds, applied only in PropertyChanged mode. It is read only while
        /// UpdateTextBinding builds the binding, so a new value takes effect at the next rebuild.
        /// </summary>
        public static readonly DependencyProperty UpdateDelayProperty = DependencyProperty.Register(
            nameof(UpdateDelay),
            typeof(int),
            typeof(SearchBox),
            new PropertyMetadata(200));

        /// <summary>
        /// Coercion maps Default back to the registered default, PropertyChanged, and a change
        /// rebuilds the TextBox binding.
        /// </summary>
        public static readonly DependencyProperty UpdateSourceTriggerProperty = DependencyProperty.Register(
            nameof(UpdateSourceTrigger),
            typeof(UpdateSourceTrigger),
            typeof(SearchBox),
            new PropertyMetadata(
                UpdateSourceTrigger.PropertyChanged,
                OnUpdateSourceTriggerChanged,
                OnCoerceUpdateSourceTrigger));

        /// <summary>
        /// Composite format whose placeholder receives the scope value chosen by GetWatermark; a
        /// null format is treated as the plain placeholder.
        /// </summary>
        public static readonly DependencyProperty WatermarkFormatProperty = DependencyProperty.Register(
            nameof(WatermarkFormat),
            typeof(string),
            typeof(SearchBox),
            new PropertyMetadata(
                "{0}",
                OnWatermarkFormatChanged));

        /// <summary>
        /// Read-only to callers; the protected key lets derived classes replace the command that
        /// the constructor assigns.
        /// </summary>
        protected static readonly DependencyPropertyKey KeyDownCommandPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(KeyDownCommand),
            typeof(ICommand),
            typeof(SearchBox),
            new PropertyMetadata(
                default(ICommand?)));

        public static readonly DependencyProperty KeyDownCommandProperty = KeyDownCommandPropertyKey.DependencyProperty;

        private const string PartNameText = "PART_Text";

        private static readonly DependencyPropertyKey ResetCommandPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(ResetCommand),
            typeof(ICommand),
            typeof(SearchBox),
            new PropertyMetadata(
                default(ICommand?)));

        /// <summary>
        /// Nothing here sets a base value, so OnCoerceWatermark supplies the text from GetWatermark
        /// each time the value is re-coerced.
        /// </summary>
        private static readonly DependencyPropertyKey WatermarkPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(Watermark),
            typeof(string),
            typeof(SearchBox),
            new PropertyMetadata(
                default(string?),
                null,
                OnCoerceWatermark));

        public static readonly DependencyProperty ResetCommandProperty = ResetCommandPropertyKey.DependencyProperty;

        public static readonly DependencyProperty WatermarkProperty = WatermarkPropertyKey.DependencyProperty;

        /// <summary>
        /// Null until OnApplyTemplate finds a TextBox named PART_Text.
        /// </summary>
        private TextBox? partTextBox;

        static SearchBox()
        {
            // Directs WPF to look up the default style keyed by this type.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SearchBox),
                new FrameworkPropertyMetadata(typeof(SearchBox)));
        }

        public SearchBox()
        {
            // Each instance gets its own commands bound to its own handlers.
            this.KeyDownCommand = new DelegateCommand<CommandEventArgs>(this.OnKeyDown);
            this.ResetCommand = new DelegateCommand(this.OnReset);

            // A freshly built control has no binding on IsResetButtonVisible, so this always
            // installs the default one.
            this.SetDefaultBinding();
        }

        public event RoutedEventHandler Reset
        {
            add => this.AddHandler(ResetEvent, value);
            remove => this.RemoveHandler(ResetEvent, value);
        }

        public bool? IsResetButtonVisible
        {
            get => (bool?)this.GetValue(IsResetButtonVisibleProperty);
            set => this.SetValue(IsResetButtonVisibleProperty, value);
        }

        public ICommand KeyDownCommand
        {
            get => (ICommand)this.GetValue(KeyDownCommandProperty);
            protected set => this.SetValue(KeyDownCommandPropertyKey, value);
        }

        public ICommand ResetCommand
        {
            get => (ICommand)this.GetValue(ResetCommandProperty);
            private set => this.SetValue(ResetCommandPropertyKey, value);
        }

        public string? SearchDisabledText
        {
            get => (string?)this.GetValue(SearchDisabledTextProperty);
            set => this.SetValue(SearchDisabledTextProperty, value);
        }

        public string? SearchScopeDisplayMemberPath
        {
            get => (string?)this.GetValue(SearchScopeDisplayMemberPathProperty);
            set => this.SetValue(SearchScopeDisplayMemberPathProperty, value);
        }

        public IEnumerable? SearchScopes
        {
            get => (IEnumerable?)this.GetValue(SearchScopesProperty);
            set => this.SetValue(SearchScopesProperty, value);
        }

        public string? SearchScopeWatermarkDisplayMemberPath
        {
            get => (string?)this.GetValue(SearchScopeWatermarkDisplayMemberPathProperty);
            set => this.SetValue(SearchScopeWatermarkDisplayMemberPathProperty, value);
        }

        public string? SearchText
        {
            get => (string?)this.GetValue(SearchTextProperty);
            set => this.SetValue(SearchTextProperty, value);
        }

        public object? SelectedSearchScope
        {
            get => this.GetValue(SelectedSearchScopeProperty);
            set => this.SetValue(SelectedSearchScopeProperty, value);
        }

        public int UpdateDelay
        {
            get => (int)this.GetValue(UpdateDelayProperty);
            set => this.SetValue(UpdateDelayProperty, value);
        }

        public UpdateSourceTrigger UpdateSourceTrigger
        {
            get => (UpdateSourceTrigger)this.GetValue(UpdateSourceTriggerProperty);
            set => this.SetValue(UpdateSourceTriggerProperty, value);
        }

        public string Watermark
        {
            get => (string)this.GetValue(WatermarkProperty);
            private set => this.SetValue(WatermarkPropertyKey, value);
        }

        public string? WatermarkFormat
        {
            get => (string?)this.GetValue(WatermarkFormatProperty);
            set => this.SetValue(WatermarkFormatProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as cast leaves the field null if the part is missing or is not a TextBox.
            this.partTextBox = this.GetTemplateChild(PartNameText) as TextBox;

            // Builds the binding now that the part exists; changes to UpdateSourceTrigger made
            // before this point were skipped.
            this.UpdateTextBinding();
        }

        /// <summary>
        /// Example: format "Search in {0}", path "Name" and a scope whose Name is "Orders" give
        /// "Search in Orders". With no scope the result is "Search in ". With no path the scope
        /// object itself is formatted, and an unknown property name yields an empty value.
        /// </summary>
        private static string? GetWatermark(DependencyObject d)
        {
            string? format = d.GetValue(WatermarkFormatProperty) as string;
            if (format == null)
            {
                format = "{0}";
            }

            object? selectedSearchScope = d.GetValue(SelectedSearchScopeProperty);
            if (selectedSearchScope == null)
            {
                return string.Format(format, string.Empty);
            }

            string? path = d.GetValue(SearchScopeWatermarkDisplayMemberPathProperty) as string;

            if (path == null)
            {
                return string.Format(format, selectedSearchScope);
            }

            // Looks up only a single public property by name; a dotted path will not resolve and
            // falls to the empty case.
            PropertyInfo? property = selectedSearchScope.GetType().GetProperty(path);
            return property != null ? string.Format(format, property.GetValue(selectedSearchScope)) : string.Format(format, string.Empty);
        }

        private static object OnCoerceSearchScopeWatermarkDisplayMemberPath(
            DependencyObject d,
            object basevalue)
        {
            // A null base value makes the watermark path follow the display member path.
            return basevalue ?? d.GetValue(SearchScopeDisplayMemberPathProperty);
        }

        private static object OnCoerceSelectedSearchScope(
            DependencyObject d,
            object basevalue)
        {
            // An explicit non-null value is never replaced. A fresh enumerator reads only the
            // first element, so an empty sequence leaves null in place.
            if (basevalue == null && d.GetValue(SearchScopesProperty) is IEnumerable searchScopes)
            {
                IEnumerator? enumerator = searchScopes.GetEnumerator();

                if (enumerator.MoveNext())
                {
                    return enumerator.Current;
                }
            }

            return basevalue;
        }

        private static object OnCoerceUpdateSourceTrigger(
            DependencyObject d,
            object basevalue)
        {
            // Default is not kept. It is replaced by the metadata default for this object's type,
            // so UpdateTextBinding normally sees a concrete trigger.
            if (basevalue is UpdateSourceTrigger updateSourceTrigger && updateSourceTrigger == UpdateSourceTrigger.Default)
            {
                PropertyMetadata? metadata = UpdateSourceTriggerProperty.GetMetadata(d);
                if (metadata != null)
                {
                    return metadata.DefaultValue;
                }
            }

            return basevalue;
        }

        private static object OnCoerceWatermark(
            DependencyObject d,
            object basevalue)
        {
            // Returns any base value first; otherwise the computed text, which string.Format never
            // returns as null.
            return basevalue ?? GetWatermark(d) !;
        }

        private static void OnIsResetButtonVisibleChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // When a caller sets a local null, that value has already replaced any binding, so
            // SetDefaultBinding finds none and binds to SearchText again.
            if (e.NewValue == null && d is SearchBox searchBox)
            {
                searchBox.SetDefaultBinding();
            }
        }

        private static void OnSearchScopesChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs args)
        {
            // A null or empty sequence leaves the current selection untouched. SetCurrentValue
            // keeps any binding on SelectedSearchScope in place and still passes through
            // OnCoerceSelectedSearchScope.
            if (args.NewValue is IEnumerable enumerable)
            {
                IEnumerator enumerator = enumerable.GetEnumerator();

                if (enumerator.MoveNext())
                {
                    object? current = enumerator.Current;
                    d.SetCurrentValue(SelectedSearchScopeProperty, current);
                }
            }
        }

        private static void OnSearchScopeDisplayMemberPathChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Lets a watermark path that depends on this fallback pick up the new value.
            d.CoerceValue(SearchScopeWatermarkDisplayMemberPathProperty);
        }

        private static void OnSearchScopeWatermarkDisplayMemberPathChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // The watermark text depends on the path, so it is recomputed.
            d.CoerceValue(WatermarkProperty);
        }

        private static void OnSelectedSearchScopeChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Recomputes the watermark for the newly selected scope.
            d.CoerceValue(WatermarkProperty);
        }

        private static void OnUpdateSourceTriggerChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d is SearchBox searchBox)
            {
                // A new trigger needs a new binding on the TextBox, because a binding cannot be
                // changed once it is in use.
                searchBox.UpdateTextBinding();
            }
        }

        private static void OnWatermarkFormatChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Recomputes the watermark with the new format.
            d.CoerceValue(WatermarkProperty);
        }

        private void OnKeyDown(CommandEventArgs e)
        {
            if (e.EventArgs is KeyEventArgs keyEventArgs)
            {
                // Enter commits the typed text in Explicit mode. In every mode the key is marked
                // handled so it goes no further. The part must exist here, since the field is
                // dereferenced without a check.
                if (keyEventArgs.Key == Key.Return)
                {
                    BindingExpression? bindingExpression = this.partTextBox!.GetBindingExpression(TextBox.TextProperty);
                    if (bindingExpression != null && bindingExpression.ParentBinding.UpdateSourceTrigger == UpdateSourceTrigger.Explicit)
                    {
                        bindingExpression.UpdateSource();
                    }

                    keyEventArgs.Handled = true;
                }
            }
        }

        private void OnReset()
        {
            // Commits pending explicit-trigger text first, so the source sees the last typed value
            // before it is cleared.
            BindingExpression? bindingExpression = this.partTextBox!.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null && bindingExpression.ParentBinding.UpdateSourceTrigger == UpdateSourceTrigger.Explicit)
            {
                bindingExpression.UpdateSource();
            }

            // Clearing SearchText updates the TextBox through the two-way binding and re-evaluates
            // the default IsResetButtonVisible binding.
            this.SearchText = string.Empty;

            this.RaiseResetEvent();
        }

        private void RaiseResetEvent()
        {
            var args = new RoutedEventArgs(ResetEvent);
            // Raised on this control, so handlers on ancestors receive it through bubbling.
            this.RaiseEvent(args);
        }

        private void SetDefaultBinding()
        {
            // A binding set by the caller takes precedence; the default is installed only when
            // none exists.
            BindingExpression? bindingExpression = this.GetBindingExpression(IsResetButtonVisibleProperty);

            if (bindingExpression == null)
            {
                // Bei Aenderung des SearchText auf den letztendlichen Wert (UpdateSourceTrigger.Explicit)
                // oder bei jeder Änderung (UpdateSourceTrigger.PropertyChanged oder LostFocus) SearchText
                // ueber einen Converter auswerten und den IsResetButtonVisible updaten, sobald sich der
                // Wert aendert.
                var binding = new Binding(nameof(this.SearchText))
                              {
                                  Converter = new StringIsNullOrEmptyToBooleanConverter
                                              {
                                                  NotNull = true,
                                                  Null = false
                                              },
                                  Mode = BindingMode.OneWay,
                                  RelativeSource = new RelativeSource(RelativeSourceMode.Self)
                              };

                this.SetBinding(IsResetButtonVisibleProperty, binding);
            }
        }

        private void UpdateTextBinding()
        {
            if (this.partTextBox != null)
            {
                // The TextBox lives inside this control's template, so TemplatedParent resolves to
                // this SearchBox. The path name is taken from the expression and equals the
                // SearchText property name.
                var binding = new Binding(ExpressionFuncTExtensions.GetPropertyName(() => this.SearchText))
                              {
                                  Mode = BindingMode.TwoWay,
                                  RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent)
                              };

                switch (this.UpdateSourceTrigger)
                {
                    // Default is handled like Explicit here, although coercion normally prevents
                    // Default from reaching this point.
                    case UpdateSourceTrigger.Default:
                    case UpdateSourceTrigger.Explicit:
                        binding.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        // In Explicit mode a commit happens only through Enter or reset, so no
                        // delay is used.
                        binding.Delay = 0;
                        break;

                    case UpdateSourceTrigger.PropertyChanged:
                        binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        // Example: with the default of 200, typing pushes SearchText 200 ms after
                        // the last keystroke.
                        binding.Delay = this.UpdateDelay;
                        break;

                    case UpdateSourceTrigger.LostFocus:
                        binding.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
                        binding.Delay = 0;
                        break;

                    default:
                        // Any value outside the enum's named members is rejected.
                        throw new ArgumentOutOfRangeException();
                }

                // Copies the converter settings from the binding being replaced, so a converter
                // given on the template's binding survives every rebuild.
                var currentBinding = BindingOperations.GetBinding(this.partTextBox, TextBox.TextProperty);
                if (currentBinding != null)
                {
                    binding.Converter = currentBinding.Converter;
                    binding.ConverterCulture = currentBinding.ConverterCulture;
                    binding.ConverterParameter = currentBinding.ConverterParameter;
                }

                // Replaces whatever binding the TextBox held before.
                this.partTextBox.SetBinding(TextBox.TextProperty, binding);
            }
        }
    }
}

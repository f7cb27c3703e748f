/*
 * Turns a bound ComboBox's items into a sequence that starts with a placeholder EmptyItem, and
 * maps that placeholder to null in the SelectedItem and SelectedValue bindings. OnAttached creates
 * the placeholder when only selection-box text or a template is given, rewrites the bindings with
 * converters and installs a TemplateSelector that picks templates for popup items, the empty entry
 * and the selection box. On Loaded it moves any ItemTemplate into that selector, selects index 0
 * when nothing is selected and can collapse the empty entry in the popup; only then does it start
 * handling SelectionChanged. OnDetaching puts back the templates, DisplayMemberPath and container
 * style that were replaced.
 */
using System;
using System.Collections;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Behaviors
{
    public class ComboBoxItemDisplayBehavior : Behavior<ComboBox>
    {
        #region public static fields
        /// <summary>
        /// Names the member that shows an item's text. EmptyItem answers a member of this name with
        /// EmptyItemText. OnAttached copies the ComboBox's own DisplayMemberPath here when it is
        /// left empty.
        /// </summary>
        public static readonly DependencyProperty DisplayMemberPathProperty =
            DependencyProperty.Register("DisplayMemberPath", typeof(string),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Object wrapped by the empty entry. When it is null and neither SelectionBoxEmptyItemText
        /// nor SelectionBoxEmptyItemTemplate is set, no empty entry is added at all.
        /// </summary>
        public static readonly DependencyProperty EmptyItemObjectProperty =
            DependencyProperty.Register("EmptyItemObject", typeof(object),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Template for the empty entry inside the popup. GetDefaultDataTemplate picks it only when
        /// the item is the placeholder.
        /// </summary>
        public static readonly DependencyProperty EmptyItemTemplateProperty =
            DependencyProperty.Register("EmptyItemTemplate", typeof(DataTemplate),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Text the placeholder returns from ToString and for the DisplayMemberPath member. If it
        /// is empty while OnAttached creates the placeholder, the entry is hidden in the popup.
        /// </summary>
        public static readonly DependencyProperty EmptyItemTextProperty =
            DependencyProperty.Register("EmptyItemText", typeof(string),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Foreground of the generated TextBlock that the selection box shows while the empty entry
        /// is selected.
        /// </summary>
        public static readonly DependencyProperty SelectionBoxEmptyItemForegroundProperty =
            DependencyProperty.Register("SelectionBoxEmptyItemForeground", typeof(Brush),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectionBoxEmptyItemTemplateProperty =
            DependencyProperty.Register("SelectionBoxEmptyItemTemplate", typeof(DataTemplate),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Fixed text the selection box shows for the empty entry. Setting it alone is enough to
        /// make OnAttached create a placeholder.
        /// </summary>
        public static readonly DependencyProperty SelectionBoxEmptyItemTextProperty =
            DependencyProperty.Register("SelectionBoxEmptyItemText", typeof(string),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Applies only when the ComboBox has no DisplayMemberPath, because only that branch of
        /// SetTemplateSelector passes it on.
        /// </summary>
        public static readonly DependencyProperty SelectionBoxItemTemplateProperty =
            DependencyProperty.Register("SelectionBoxItemTemplate", typeof(DataTemplate),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectionBoxItemTemplateSelectorProperty =
            DependencyProperty.Register("SelectionBoxItemTemplateSelector", typeof(DataTemplateSelector),
                                        typeof(ComboBoxItemDisplayBehavior), new PropertyMetadata(null));
        #endregion

        #region private fields
        /// <summary>
        /// The ComboBox's original DisplayMemberPath, kept while the real property is cleared so
        /// OnDetaching can restore it. It stays null when the ComboBox had no path.
        /// </summary>
        private string associatedObjectDisplayMemberPath;
        /// <summary>
        /// Set only in OnAttached, and only when it creates the placeholder itself. It is read once
        /// on Loaded.
        /// </summary>
        private bool hideEmptyItemInPopup;
        private EmptyItem internalEmptyItem;
        #endregion

        #region properties
        public string DisplayMemberPath
        {
            get { return (string) GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        public object EmptyItemObject
        {
            get { return GetValue(EmptyItemObjectProperty); }
            set
            {
                // Dropping the cache makes the next InternalEmptyItem read wrap the new object.
                internalEmptyItem = null;
                SetValue(EmptyItemObjectProperty, value);
            }
        }

        public DataTemplate EmptyItemTemplate
        {
            get { return (DataTemplate) GetValue(EmptyItemTemplateProperty); }
            set { SetValue(EmptyItemTemplateProperty, value); }
        }

        public string EmptyItemText
        {
            get { return (string) GetValue(EmptyItemTextProperty); }
            set { SetValue(EmptyItemTextProperty, value); }
        }

        public Brush SelectionBoxEmptyItemForeground
        {
            get { return (Brush) GetValue(SelectionBoxEmptyItemForegroundProperty); }
            set { SetValue(SelectionBoxEmptyItemForegroundProperty, value); }
        }

        public DataTemplate SelectionBoxEmptyItemTemplate
        {
            get { return (DataTemplate) GetValue(SelectionBoxEmptyItemTemplateProperty); }
            set { SetValue(SelectionBoxEmptyItemTemplateProperty, value); }
        }

        public string SelectionBoxEmptyItemText
        {
            get { return (string) GetValue(SelectionBoxEmptyItemTextProperty); }
            set { SetValue(SelectionBoxEmptyItemTextProperty, value); }
        }

        public DataTemplate SelectionBoxItemTemplate
        {
            get { return (DataTemplate) GetValue(SelectionBoxItemTemplateProperty); }
            set { SetValue(SelectionBoxItemTemplateProperty, value); }
        }

        public DataTemplateSelector SelectionBoxItemTemplateSelector
        {
            get { return (DataTemplateSelector) GetValue(SelectionBoxItemTemplateSelectorProperty); }
            set { SetValue(SelectionBoxItemTemplateSelectorProperty, value); }
        }
        #endregion

        #region methods
        /// <summary>
        /// The order of steps matters: the placeholder and DisplayMemberPath must be settled before
        /// SetTemplateSelector and the converters, because both capture InternalEmptyItem on their
        /// first read.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Add EmptyItem by specifing EmptyItemText or SelectionBoxEmptyItemTemplate
            if (EmptyItemObject == null &&
                (!string.IsNullOrEmpty(SelectionBoxEmptyItemText) ||
                 SelectionBoxEmptyItemTemplate != null))
            {
                // Don't hide in Popup if EmptyItemText is missing
                hideEmptyItemInPopup = string.IsNullOrEmpty(EmptyItemText);

                // A bare object only gives the placeholder an identity. Its ToString is used only
                // when EmptyItemText is null.
                EmptyItemObject = new object();
            }

            // Must come before the first InternalEmptyItem read, because EmptyItem stores this
            // path as the member name it answers with its text.
            if (string.IsNullOrEmpty(DisplayMemberPath))
            {
                DisplayMemberPath = AssociatedObject.DisplayMemberPath;
            }

            // Set Template Selector
            SetTemplateSelector();

            // Nothing is rewritten when there is no placeholder, so the ComboBox then keeps its
            // bindings and gets only the template selector.
            if (InternalEmptyItem != null)
            {
                // Add Empty Item
                AddConverterToProperty(ItemsControl.ItemsSourceProperty, new ComboBoxEmptyItemConverter(InternalEmptyItem));

                // Each selection binding gets its own SelectionConverter, but both share the same
                // placeholder instance. That way the source sees null whenever the empty entry is
                // chosen.
                if (AssociatedObject.GetBindingExpression(Selector.SelectedItemProperty) != null)
                {
                    // Convert Empty Item to null on Set
                    AddConverterToProperty(Selector.SelectedItemProperty, new SelectionConverter(InternalEmptyItem, AssociatedObject));
                }

                if (AssociatedObject.GetBindingExpression(Selector.SelectedValueProperty) != null)
                {
                    // Convert Empty Item to null on Set
                    AddConverterToProperty(Selector.SelectedValueProperty, new SelectionConverter(InternalEmptyItem, AssociatedObject));
                }
            }

            // SelectionChanged will be wired after Loaded event
            AssociatedObject.Loaded += AssociatedObjectOnLoaded;
        }

        /// <summary>
        /// Restores things only while the current selectors are still the instances this behavior
        /// created. The rewritten bindings stay as they are.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Removing a handler that was never added is a no-op, so this is fine when Loaded
            // never fired.
            AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
            AssociatedObject.SelectionChanged -= AssociatedObjectOnSelectionChanged;

            // Reset TemplateSelector
            var currentTemplateSelector = AssociatedObject.ItemTemplateSelector as TemplateSelector;

            if (currentTemplateSelector != null)
            {
                // Puts back the template and selector captured in SetTemplateSelector or moved
                // there on Loaded.
                AssociatedObject.ItemTemplate = currentTemplateSelector.ItemTemplate;
                AssociatedObject.ItemTemplateSelector = currentTemplateSelector.ItemTemplateSelector;
            }

            // Restores the path that SetTemplateSelector cleared.
            if (!string.IsNullOrEmpty(associatedObjectDisplayMemberPath))
            {
                AssociatedObject.DisplayMemberPath = associatedObjectDisplayMemberPath;
            }

            // Reset Style
            var emptyItemStyleSelector = AssociatedObject.ItemContainerStyleSelector as HideEmptyItemStyleSelector;

            if (emptyItemStyleSelector != null)
            {
                // Restores the style and selector that were wrapped on Loaded.
                AssociatedObject.ItemContainerStyle = emptyItemStyleSelector.ItemContainerStyle;
                AssociatedObject.ItemContainerStyleSelector = emptyItemStyleSelector.ChildSelector;
            }
        }

        /// <summary>
        /// Builds the EmptyItem on the first read after EmptyItemObject is set, then caches it.
        /// Converters, selectors and checks all find the empty entry by reference equality, so they
        /// must all receive this one instance.
        /// </summary>
        private EmptyItem InternalEmptyItem
        {
            get
            {
                if (internalEmptyItem == null &&
                    EmptyItemObject != null)
                    internalEmptyItem = new EmptyItem(EmptyItemText, DisplayMemberPath, EmptyItemObject);

                return internalEmptyItem;
            }
        }

        /// <summary>
        /// A binding cannot be altered once it is in use. So the existing one is cleared and
        /// replaced by a new Binding that carries the converter. Only Path, ElementName, Mode, the
        /// notify flags, UpdateSourceTrigger and ValidatesOnDataErrors are copied across. Nothing
        /// is done when the property has no binding.
        /// </summary>
        private void AddConverterToProperty(DependencyProperty dependencyProperty,
                                            IValueConverter converter)
        {
            var bindingExpression = AssociatedObject.GetBindingExpression(dependencyProperty);

            if (bindingExpression != null)
            {
                var binding = bindingExpression.ParentBinding;

                BindingOperations.ClearBinding(AssociatedObject, dependencyProperty);

                var newBinding = new Binding();

                // When the original binding already has a converter, it runs first and the
                // given converter is applied to its result.
                newBinding.Converter = binding.Converter == null
                                           ? converter
                                           : new ChainedConverter(binding.Converter, binding.ConverterParameter, binding.ConverterCulture, converter);

                newBinding.Path = binding.Path;
                newBinding.ElementName = binding.ElementName;

                newBinding.Mode = binding.Mode;
                newBinding.NotifyOnSourceUpdated = binding.NotifyOnSourceUpdated;
                newBinding.NotifyOnTargetUpdated = binding.NotifyOnTargetUpdated;
                newBinding.UpdateSourceTrigger = binding.UpdateSourceTrigger;
                newBinding.ValidatesOnDataErrors = binding.ValidatesOnDataErrors;

                BindingOperations.SetBinding(AssociatedObject, dependencyProperty, newBinding);
            }
        }

        private void AssociatedObjectOnLoaded(object sender, RoutedEventArgs e)
        {
            // if ItemSource is set, ItemTempalte is not set by ComboBox
            var currentTemplateSelector = AssociatedObject.ItemTemplateSelector as TemplateSelector;

            // The ComboBox uses ItemTemplate ahead of ItemTemplateSelector. A template that
            // arrived after OnAttached is therefore moved into the selector, and ItemTemplate is
            // cleared.
            if (currentTemplateSelector != null && AssociatedObject.ItemTemplate != null)
            {
                currentTemplateSelector.ItemTemplate = AssociatedObject.ItemTemplate;
                AssociatedObject.ItemTemplate = null;
            }

            // Index 0 is always the placeholder, because ComboBoxEmptyItemConverter puts it first.
            if (InternalEmptyItem != null &&
                AssociatedObject.SelectedIndex == -1)
            {
                // Select first item (EmptyItem) if no SelectedItem exists
                AssociatedObject.SelectedIndex = 0;
            }

            if (hideEmptyItemInPopup)
            {
                // The existing style and selector are wrapped rather than lost. ItemContainerStyle
                // is cleared next because WPF ignores ItemContainerStyleSelector while a style is
                // set.
                AssociatedObject.ItemContainerStyleSelector = new HideEmptyItemStyleSelector(
                                    InternalEmptyItem,
                                    AssociatedObject.ItemContainerStyleSelector,
                                    AssociatedObject.ItemContainerStyle);

                AssociatedObject.ItemContainerStyle = null;
            }

            // Unsubscribing runs this setup only on the first Loaded. SelectionChanged is wired
            // only now, so the selection set above does not reach the handler.
            AssociatedObject.Loaded -= AssociatedObjectOnLoaded;
            AssociatedObject.SelectionChanged += AssociatedObjectOnSelectionChanged;
        }

        /// <summary>
        /// A null SelectedItem, for example after the source was set to null or the items were
        /// replaced, is turned back into the placeholder at index 0. Setting the index raises
        /// SelectionChanged again. SelectedItem is then non-null, so the handler does not loop.
        /// Refresh makes the item view read its items again.
        /// </summary>
        private void AssociatedObjectOnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // Select first EmptyItem if no selection exists
            if (InternalEmptyItem != null &&
                AssociatedObject.SelectedItem == null)
            {
                AssociatedObject.SelectedIndex = 0;
                AssociatedObject.Items.Refresh();
            }
        }

        /// <summary>
        /// Returns null when neither text nor foreground is set. TemplateSelector then falls back
        /// to the item template: the generated binding on the path, where EmptyItem answers with
        /// EmptyItemText.
        /// </summary>
        private DataTemplate CreateDisplayMemberPathEmptyTemplate(string displayMemberPath)
        {
            if (!string.IsNullOrEmpty(SelectionBoxEmptyItemText) ||
                SelectionBoxEmptyItemForeground != null)
                return CreateDisplayMemberPathTemplate(displayMemberPath, SelectionBoxEmptyItemText, SelectionBoxEmptyItemForeground);

            return null;
        }

        /// <summary>
        /// Builds a TextBlock template in code. With no text, Text is bound to displayMemberPath; a
        /// null path binds to the item itself. With text, that fixed text is shown. For example,
        /// text "None" and a grey brush give a TextBlock showing "None" in grey.
        /// </summary>
        private DataTemplate CreateDisplayMemberPathTemplate(string displayMemberPath,
                                                             string text = null,
                                                             Brush foreground = null)
        {
            var element = new FrameworkElementFactory(typeof(TextBlock));

            if (string.IsNullOrEmpty(text))
            {
                var displayMemberPathBinding = new Binding(displayMemberPath);
                element.SetBinding(TextBlock.TextProperty, displayMemberPathBinding);
            }
            else
            {
                element.SetValue(TextBlock.TextProperty, text);
            }

            if (foreground != null)
            {
                element.SetValue(TextBlock.ForegroundProperty, foreground);
            }

            var template = new DataTemplate();
            template.VisualTree = element;
            return template;
        }

        private void SetTemplateSelector()
        {
            // With no DisplayMemberPath, the ComboBox's own template and selector are kept inside
            // the new selector, and the selection-box properties apply.
            // SelectionBoxEmptyItemTemplate falls back to a generated TextBlock showing
            // SelectionBoxEmptyItemText, or the item itself when that text is empty.
            if (string.IsNullOrEmpty(AssociatedObject.DisplayMemberPath))
            {
                AssociatedObject.ItemTemplateSelector = new TemplateSelector
                                                            {
                                                                EmptyItem = InternalEmptyItem,
                                                                ItemTemplate = AssociatedObject.ItemTemplate,
                                                                ItemTemplateSelector = AssociatedObject.ItemTemplateSelector,
                                                                SelectionBoxItemTemplate = SelectionBoxItemTemplate,
                                                                SelectionBoxItemTemplateSelector = SelectionBoxItemTemplateSelector,
                                                                SelectionBoxEmptyItemTemplate = SelectionBoxEmptyItemTemplate ??
                                                                                                CreateDisplayMemberPathTemplate(null, SelectionBoxEmptyItemText, SelectionBoxEmptyItemForeground),
                                                                EmptyItemTemplate = EmptyItemTemplate
                                                            };
            }
            else
            {
                // Store DisplayMemberPath and create Template for ItemTemplate
                associatedObjectDisplayMemberPath = AssociatedObject.DisplayMemberPath;
                // WPF rejects DisplayMemberPath set together with an ItemTemplateSelector. The
                // path is therefore cleared and replaced by a generated template that binds to it.
                AssociatedObject.DisplayMemberPath = null;

                AssociatedObject.ItemTemplateSelector = new TemplateSelector
                                                            {
                                                                EmptyItem = InternalEmptyItem,
                                                                ItemTemplate = CreateDisplayMemberPathTemplate(associatedObjectDisplayMemberPath),
                                                                SelectionBoxEmptyItemTemplate = CreateDisplayMemberPathEmptyTemplate(associatedObjectDisplayMemberPath)
                                                            };
            }

            // ItemTemplate would take precedence over the selector, so it is cleared in both
            // branches.
            AssociatedObject.ItemTemplate = null;
        }
        #endregion

        #region private nested types
        /// <summary>
        /// Placeholder that ComboBoxEmptyItemConverter puts first in the item list. As a
        /// DynamicObject it lets bindings to the display member resolve to the empty text. Other
        /// member names go to the wrapped object, so item templates written for real items still
        /// bind.
        /// </summary>
        public class EmptyItem : DynamicObject
        {
            private readonly DynamicObject innerDynamicObject;
            private readonly object innerObject;
            private readonly string text;
            private readonly string textPath;

            internal EmptyItem(string text,
                               string textPath,
                               object innerObject)
            {
                this.textPath = textPath;
                this.text = text;
                this.innerObject = innerObject;
                innerDynamicObject = innerObject as DynamicObject;
            }

            /// <summary>
            /// Order: EmptyItemText, then the wrapped object's text, then an empty string.
            /// </summary>
            public override string ToString()
            {
                if (text != null)
                {
                    return text;
                }
                if (innerObject != null)
                {
                    return innerObject.ToString();
                }
                return string.Empty;
            }

            public override bool TryGetMember(GetMemberBinder binder,
                                              out object result)
            {
                // Only the member named by textPath gets the text. When textPath is null, no
                // binder name matches.
                if (binder.Name == textPath && text != null)
                {
                    result = text;
                    return true;
                }
                // A dynamic wrapped object decides all other members itself, and reflection is not
                // tried.
                if (innerDynamicObject != null)
                {
                    return innerDynamicObject.TryGetMember(binder, out result);
                }

                if (innerObject != null)
                {
                    // Otherwise a public property of that exact name is read from the wrapped
                    // object by reflection.
                    var propertyInfo = innerObject.GetType().GetProperty(binder.Name);

                    if (propertyInfo != null)
                    {
                        result = propertyInfo.GetValue(innerObject);
                        return true;
                    }
                }

                // The base returns false, so a binding to an unknown member fails.
                return base.TryGetMember(binder, out result);
            }
        }

        /// <summary>
        /// Wraps the ComboBox's previous container style and selector. It collapses only the
        /// placeholder's ComboBoxItem, so the entry is not listed in the popup but can still be the
        /// selection.
        /// </summary>
        private class HideEmptyItemStyleSelector : StyleSelector
        {
            #region private fields
            private readonly object emptyItem;
            private readonly Style hideStyle;
            #endregion

            #region methods
            public HideEmptyItemStyleSelector(object emptyItem,
                                              StyleSelector childSelector,
                                              Style itemContainerStyle)
            {
                this.emptyItem = emptyItem;
                ChildSelector = childSelector;
                ItemContainerStyle = itemContainerStyle;

                hideStyle = new Style(typeof(ComboBoxItem));
                hideStyle.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));
            }

            public StyleSelector ChildSelector { get; }

            public Style ItemContainerStyle { get; }

            /// <summary>
            /// Order: the placeholder (by reference) gets the collapsed style, then the previous
            /// ItemContainerStyle, then the previous selector, else null for the default style.
            /// </summary>
            public override Style SelectStyle(object item, DependencyObject container)
            {
                if (item == emptyItem)
                    return hideStyle;

                if (ItemContainerStyle != null)
                    return ItemContainerStyle;

                if (ChildSelector != null)
                    return ChildSelector.SelectStyle(item, container);

                return null;
            }
            #endregion
        }

        /// <summary>
        /// Serves both the popup and the selection box. It tells them apart by walking up the
        /// visual tree from the container: a ComboBoxItem ancestor means a popup entry, and no such
        /// ancestor means the selection box.
        /// </summary>
        private class TemplateSelector : DataTemplateSelector
        {
            #region overridable
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                var comboBoxItem = GetParent<ComboBoxItem>(container);

                // First check for DisplayMemberPath DataTemplate
                if (comboBoxItem != null)
                {
                    // In the popup, the container's own ContentTemplate is used when no template
                    // applies.
                    return GetDefaultDataTemplate(item, container) ?? (comboBoxItem.ContentTemplate);
                }

                var comboBox = GetParent<ComboBox>(container);

                // Selection-box order: the empty template when the placeholder is selected, then
                // SelectionBoxItemTemplate, then its selector, then the popup rules.
                if (SelectionBoxEmptyItemTemplate != null &&
                    IsNullValue(comboBox.SelectedItem))
                {
                    return SelectionBoxEmptyItemTemplate;
                }

                if (SelectionBoxItemTemplate != null)
                {
                    return SelectionBoxItemTemplate;
                }

                if (SelectionBoxItemTemplateSelector != null)
                {
                    return SelectionBoxItemTemplateSelector.SelectTemplate(item, container);
                }

                return GetDefaultDataTemplate(item, container);
            }
            #endregion

            #region private methods
            /// <summary>
            /// Order: EmptyItemTemplate for the placeholder, then ItemTemplate, then
            /// ItemTemplateSelector, otherwise null.
            /// </summary>
            private DataTemplate GetDefaultDataTemplate(object item,
                                                        DependencyObject container)
            {
                if (EmptyItemTemplate != null &&
                    IsNullValue(item))
                {
                    return EmptyItemTemplate;
                }

                if (ItemTemplate != null)
                {
                    return ItemTemplate;
                }

                if (ItemTemplateSelector != null)
                {
                    return ItemTemplateSelector.SelectTemplate(item, container);
                }

                return null;
            }

            /// <summary>
            /// Starts at the container itself, so a container that already is a T is returned.
            /// Returns null after passing the root.
            /// </summary>
            private T GetParent<T>(DependencyObject container)
                where T : DependencyObject
            {
                var parent = container;

                while (parent != null && !(parent is T))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }

                return parent as T;
            }

            /// <summary>
            /// Compares by reference. When no placeholder exists EmptyItem is null, so a null item
            /// then counts as empty.
            /// </summary>
            private bool IsNullValue(object selectedItem)
            {
                return selectedItem == EmptyItem;
            }
            #endregion

            #region internal properties
            public EmptyItem EmptyItem { get; set; }
            public DataTemplate EmptyItemTemplate { get; set; }
            public DataTemplate ItemTemplate { get; set; }
            public DataTemplateSelector ItemTemplateSelector { get; set; }
            public DataTemplate SelectionBoxEmptyItemTemplate { get; set; }
            public DataTemplate SelectionBoxItemTemplate { get; set; }
            public DataTemplateSelector SelectionBoxItemTemplateSelector { get; set; }
            #endregion
        }

        /// <summary>
        /// Sits on the SelectedItem or SelectedValue binding, so the source holds null where the
        /// ComboBox holds the placeholder.
        /// </summary>
        private class SelectionConverter : IValueConverter
        {
            private readonly ComboBox comboBox;
            private readonly EmptyItem emptyItem;

            public SelectionConverter(EmptyItem emptyItem, ComboBox comboBox)
            {
                this.emptyItem = emptyItem;
                this.comboBox = comboBox;
            }

            #region methods
            public object Convert(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
            {
                // Convert null value to EmptyItem
                if (value == null &&
                    comboBox.SelectedIndex > -1) // Only set selected if exists
                {
                    return emptyItem;
                }

                return value;
            }

            public object ConvertBack(object value,
                                      Type targetType,
                                      object parameter,
                                      CultureInfo culture)
            {
                // Convert EmptyItem to null
                if (value != null &&
                    value == emptyItem)
                    return null;

                return value;
            }
            #endregion
        }

        /// <summary>
        /// Sits on the ItemsSource binding. For example, a source of [A, B] becomes [EmptyItem, A,
        /// B], which makes SelectedIndex 0 always the placeholder.
        /// </summary>
        private class ComboBoxEmptyItemConverter : IValueConverter
        {
            #region convert methods
            private readonly object emptyItem;

            internal ComboBoxEmptyItemConverter(object emptyItem)
            {
                this.emptyItem = emptyItem;
            }

            public object Convert(object value,
                                  Type targetType,
                                  object parameter,
                                  CultureInfo culture)
            {
                var list = value as IEnumerable;

                if (list != null)
                {
                    var newList = new CompositeCollection();
                    newList.Add(emptyItem);
                    newList.Add(new CollectionContainer { Collection = list });

                    return newList;
                }

                // Values that are not IEnumerable, including null, pass through unchanged.
                return value;
            }

            public object ConvertBack(object value,
                                      Type targetType,
                                      object parameter,
                                      CultureInfo culture)
            {
                // The items source is never written back, so UnsetValue is returned.
                return DependencyProperty.UnsetValue;
            }
            #endregion
        }

        private class ChainedConverter : IValueConverter
        {
            private readonly IValueConverter first;
            private readonly object firstParameter;
            private readonly CultureInfo firstCulture;
            private readonly IValueConverter second;

            public ChainedConverter(IValueConverter first, object firstParameter, CultureInfo firstCulture, IValueConverter second)
            {
                this.first = first;
                this.firstParameter = firstParameter;
                this.firstCulture = firstCulture;
                this.second = second;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var intermediate = first.Convert(value, targetType, firstParameter, firstCulture ?? culture);
                if (intermediate == DependencyProperty.UnsetValue || intermediate == Binding.DoNothing)
                    return intermediate;
                return second.Convert(intermediate, targetType, parameter, culture);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var intermediate = second.ConvertBack(value, targetType, parameter, culture);
                if (intermediate == DependencyProperty.UnsetValue || intermediate == Binding.DoNothing)
                    return intermediate;
                return first.ConvertBack(intermediate, targetType, firstParameter, firstCulture ?? culture);
            }
        }
        #endregion
    }
}

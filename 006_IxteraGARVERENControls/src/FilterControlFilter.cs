/*
 * Base for the filter controls. It holds FilterValue and its preview text, and asks listeners to
 * refilter by raising FilterChanged with the subclass's FindInObject predicate, or FilterReset
 * when cleared. Subclasses read an item's value through GetConvertedPropertyValue, which follows
 * the dotted, optionally indexed path of Binding by reflection. The reflection steps found on the
 * first item are cached, and the binding's converter is applied. The FilteringEnabled flag,
 * lowered while SetFilterValue and ResetFilter assign FilterValue, keeps the change callback from
 * feeding back into them.
 */
using System;
using System.Collections.Generic;
using Ixtera.GARVEREN.ExceptionHandling;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Reflection;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Globalization;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// A base class for all filter controls
    /// </summary>
    [TemplatePart(Name = "PART_ResetButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_Expander", Type = typeof(Expander))]
    public abstract class FilterControlFilter : Control
    {
        #region Private Fields

        /// <summary>
        /// Supplies the property path and converter used to read item values; it must be set before
        /// any item is read or an id is requested.
        /// </summary>
        private Binding binding;
        /// <summary>
        /// Reflection steps for Binding.Path. They are built from the first item read and reused
        /// for every later item, so later items must expose the same members; the list is emptied
        /// when Binding is replaced.
        /// </summary>
        private readonly List<PropertyInfos> propertyInfoCache = new List<PropertyInfos>();

        #endregion Private Fields

        #region Protected Fields

        /// <summary>
        /// Lowered while this class assigns FilterValue itself; the date filter checks it in
        /// FilterValueChanged to ignore those assignments.
        /// </summary>
        protected bool FilteringEnabled = true;

        #endregion Protected Fields

        #region Public Constructors

        protected FilterControlFilter() : base()
        { }

        #endregion Public Constructors

        #region Public Events

        public event FilterChangedEventHandler FilterChanged;

        public event FilterResetEventHandler FilterReset;

        #endregion Public Events

        #region Public Properties

        public Binding Binding
        {
            get { return binding; }
            set
            {
                binding = value;
                // The cached steps belong to the old path, so they are dropped and rebuilt on the
                // next read.
                propertyInfoCache.Clear();
            }
        }

        public object FilterValue
        {
            get { return GetValue(FilterValueProperty); }
            set { SetValue(FilterValueProperty, value); }
        }

        /// <summary>
        /// Filled by SetFilterValue from FormatFilterValuePreview and cleared by ResetFilter.
        /// </summary>
        public string FilterValuePreview
        {
            get { return (string)GetValue(FilterValuePreviewProperty); }
            internal set { SetValue(FilterValuePreviewProperty, value); }
        }

        /// <summary>
        /// Invoked with this control each time its expander opens.
        /// </summary>
        public Action<FilterControlFilter> FilterExpanded;

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Computed on every read from GetId, so it depends on Binding being set.
        /// </summary>
        public string Id
        {
            get { return GetId(); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Only OnItemsSourceChanged sets this; while it is null SetFilterValue raises no
        /// FilterChanged.
        /// </summary>
        public ICollectionView ItemsSource
        {
            get { return (ICollectionView)GetValue(ItemsSourceProperty); }
            private set { SetValue(ItemsSourceProperty, value); }
        }

        public string ResetFilterButtonToolTip
        {
            get { return (string)GetValue(ResetFilterButtonToolTipProperty); }
            set { SetValue(ResetFilterButtonToolTipProperty, value); }
        }

        /// <summary>
        /// Both template parts are required or this throws. The reset button clears the filter, and
        /// opening the expander notifies FilterExpanded.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.PART_ResetButton = (Button)GetTemplateChild("PART_ResetButton");
            if (this.PART_ResetButton == null)
                throw new NullReferenceException("PART_ResetButton");

            this.PART_ResetButton.Click += (sender, args) => { ResetFilter(); };

            this.PART_Expander = (Expander)GetTemplateChild("PART_Expander");
            if (this.PART_Expander == null)
                throw new NullReferenceException("PART_Expander");

            this.PART_Expander.Expanded += (sender, args) =>
                                            {
                                                if(this.FilterExpanded != null)
                                                {
                                                    this.FilterExpanded(this);
                                                }
                                            };

            // The handler tests Visibility rather than IsVisible, so a control hidden only through
            // a hidden parent keeps its value, while one collapsed itself is reset.
            this.IsVisibleChanged += (sender, args) =>
                                     {
                                         var filterControlFilter = sender as FilterControlFilter;
                                         if (filterControlFilter != null && filterControlFilter.Visibility == Visibility.Collapsed)
                                         {
                                             this.ResetFilter();
                                         }
                                     };
        }

        /// <summary>
        /// Clears value and preview with FilteringEnabled lowered, so subclasses see no change to
        /// forward, then raises FilterReset rather than FilterChanged.
        /// </summary>
        public virtual void ResetFilter()
        {
            FilteringEnabled = false;
            FilterValue = null;
            FilterValuePreview = null;
            InvokeFilterResetEvent();
            FilteringEnabled = true;
        }

        /// <summary>
        /// Main way to apply a value: stores it, rebuilds the preview and hands FindInObject to
        /// FilterChanged handlers. It returns early only when old and new are both null, so
        /// re-applying the same non-null value still refilters; the date filter's mode callback
        /// relies on this.
        /// </summary>
        public void SetFilterValue(object filterValue)
        {
            if (filterValue == null && FilterValue == null)
            {
                return;
            }

            FilteringEnabled = false;
            FilterValue = filterValue;
            FilterValuePreview = FormatFilterValuePreview(FilterValue);

            // Without a handler or an ItemsSource the value and preview still change, but no
            // refiltering is requested.
            if (FilterChanged != null && ItemsSource != null)
            {
                FilterChanged.Invoke(this, new FilterChangedEventArgs(this.FindInObject));
            }
            FilteringEnabled = true;
        }

        protected Expander PART_Expander { get; private set; }

        protected Button PART_ResetButton { get; private set; }

        /// <summary>
        /// Reads the item's value along Binding's path, then passes it through Binding.Converter
        /// with a null target type and the binding's own parameter and culture.
        /// </summary>
        protected object GetConvertedPropertyValue(object obj)
        {
            var propertyValue = GetPropertyValue(obj);

            if (this.Binding.Converter != null)
            {
                propertyValue = Binding.Converter.Convert(propertyValue,
                    null,
                    Binding.ConverterParameter,
                    Binding.ConverterCulture);
            }
            return propertyValue;
        }

        /// <summary>
        /// Joins the path and each non-null path parameter without separators; filters on the same
        /// path get the same id unless a subclass extends it.
        /// </summary>
        protected virtual string GetId()
        {
            var id = string.Empty;

            id += this.Binding.Path.Path;

            foreach (var pathParameter in this.Binding.Path.PathParameters)
            {
                if (pathParameter != null)
                    id += pathParameter.ToString();
            }

            return id;
        }

        /// <summary>
        /// Null input yields null. On the first call SetPropertyInfos builds the cache and returns
        /// the resolved value. On later calls it returns null and the cached steps are replayed,
        /// stopping with null at a null intermediate. With an empty or absent path the cache stays
        /// empty and the item itself is returned.
        /// </summary>
        protected object GetPropertyValue(object obj)
        {
            var value = obj;
            if (value != null)
            {
                var invoked = SetPropertyInfos(obj);
                if (invoked == null)
                {
                    foreach (var item in this.propertyInfoCache)
                    {
                        if (value == null)
                        {
                            return null;
                        }
                        value = ResolvePropertyValue(item, value);
                    }
                }
                else
                {
                    value = invoked;
                }
            }
            return value;
        }

        /// <summary>
        /// Stores FilterValue as is; the date filter replaces Value with a mode/value pair.
        /// </summary>
        protected internal virtual FilterState GetState()
        {
            var state = new FilterState(this.Id)
            {
                IsExpanded = this.IsExpanded,
                IsVisible = this.Visibility == Visibility.Visible,
                Value = this.FilterValue,
            };

            return state;
        }

        protected internal virtual void OnItemsSourceChanged(ICollectionView itemsSource)
        {
            this.ItemsSource = itemsSource;
        }

        /// <summary>
        /// Visibility is applied before the value, and SetFilterValue raises FilterChanged only if
        /// ItemsSource is already set.
        /// </summary>
        protected internal virtual void SetState(FilterState filterState)
        {
            if (filterState.IsVisible)
            {
                Visibility = Visibility.Visible;
            }
            else
            {
                Visibility = Visibility.Collapsed;
            }

            this.SetFilterValue(filterState.Value);
            this.IsExpanded = filterState.IsExpanded;
        }

        #endregion Protected Methods

        #region Public Fields

        public static readonly DependencyProperty FilterValueProperty =
            DependencyProperty.Register("FilterValue", typeof(object), typeof(FilterControlFilter), new PropertyMetadata(null, FilterValuePropertyChangedCallback));

        public static readonly DependencyProperty FilterValuePreviewProperty =
            DependencyProperty.Register("FilterValuePreview", typeof(string), typeof(FilterControlFilter));

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(FilterControlFilter), new PropertyMetadata(null));

        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register("IsExpanded", typeof(bool), typeof(FilterControlFilter), new PropertyMetadata(false));

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ICollectionView), typeof(FilterControlFilter), new PropertyMetadata(null));

        public static readonly DependencyProperty ResetFilterButtonToolTipProperty =
            DependencyProperty.Register("ResetFilterButtonToolTip", typeof(string), typeof(FilterControlFilter));

        #endregion Public Fields

        #region Protected Methods

        /// <summary>
        /// Runs from the FilterValue change callback for every change, including those made by
        /// SetFilterValue and ResetFilter.
        /// </summary>
        protected abstract void FilterValueChanged(DependencyPropertyChangedEventArgs args);

        /// <summary>
        /// Predicate passed to FilterChanged handlers; in the date filter, true means the item
        /// matches.
        /// </summary>
        protected abstract bool FindInObject(object obj);

        /// <summary>
        /// Produces the text for FilterValuePreview from the value just assigned.
        /// </summary>
        protected abstract string FormatFilterValuePreview(object filterValue);

        #endregion Protected Methods

        #region Private Methods

        private static void FilterValuePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var filtercontrolFilter = dependencyObject as FilterControlFilter;
            if (filtercontrolFilter != null)
            {
                filtercontrolFilter.FilterValueChanged(dependencyPropertyChangedEventArgs);
            }
        }

        /// <summary>
        /// Looks the name up on the runtime type of the given object and returns null when no
        /// public property has that name.
        /// </summary>
        private PropertyInfo GetPropertyInfo(string propertyName, object property)
        {
            var result = property.GetType().GetProperty(propertyName);

            return result;
        }

        /// <summary>
        /// The message names the whole binding path and, when given, the segment whose value was
        /// null, on a second line.
        /// </summary>
        private string GetPropertyNotFoundString(string propertyName = null)
        {
            var sb = new StringBuilder();

            sb.Append("Property ");
            sb.Append(this.Binding.Path.Path);
            sb.Append(" is not part of the provided object");

            if (propertyName != null)
            {
                sb.AppendLine();
                sb.Append("PropertyName is ");
                sb.Append(propertyName);
            }

            return sb.ToString();
        }

        private void InvokeFilterResetEvent()
        {
            if (FilterReset != null)
            {
                FilterReset.Invoke(this, new FilterResetEventArgs());
            }
        }

        /// <summary>
        /// Reads the property, passing the index argument for indexer steps. A step whose lookup
        /// found nothing becomes a PropertyNotFoundException naming the path.
        /// </summary>
        private object ResolvePropertyValue(PropertyInfos propertyInfos, object property)
        {
            if (propertyInfos != null && propertyInfos.PropertyInfo != null)
            {
                var result = propertyInfos.PropertyInfo.GetValue(property, propertyInfos.Parameters);
                return result;
            }
            else
            {
                throw new PropertyNotFoundException(GetPropertyNotFoundString());
            }
        }

        /// <summary>
        /// Builds the cache only while it is empty and a path exists, walking the path on this
        /// object, and returns the value at the path's end, or null when nothing was built. Steps
        /// are gathered in a local list and added only after the whole walk succeeds, so a thrown
        /// exception leaves the cache empty.
        /// </summary>
        private object SetPropertyInfos(object property)
        {
            if (!this.propertyInfoCache.Any() && this.Binding.Path != null)
            {
                var propertyStrings = this.Binding.Path.Path.Split('.');
                var lastPropertyName = string.Empty;

                if (propertyStrings.Any())
                {
                    var lastPropertyValue = property;
                    var resolvedInfos = new List<PropertyInfos>();

                    foreach (var propertyString in propertyStrings)
                    {
                        // A null part-way through cannot be followed further, so it is reported
                        // with the segment that produced it.
                        if (lastPropertyValue == null)
                        {
                            throw new PropertyNotFoundException(GetPropertyNotFoundString(lastPropertyName));
                        }

                        // An empty segment, e.g. after a trailing dot, ends the walk and keeps the
                        // steps collected so far.
                        if (string.IsNullOrEmpty(propertyString))
                        {
                            break;
                        }

                        if (propertyString.Contains("[") && propertyString.Contains("]"))
                        {
                            object indexParameter;

                            // Form "Items[2]" splits into "Items" and "2": Items is read and
                            // cached as its own step, then indexed with "2".
                            if (!propertyString.StartsWith("["))
                            {
                                var indexedProperties = propertyString.Split(new[] { '[', ']' },
                                    StringSplitOptions.RemoveEmptyEntries);
                                var baseProperty = this.GetPropertyInfo(indexedProperties[0], lastPropertyValue);
                                var basePropertyInfos = new PropertyInfos(baseProperty);
                                resolvedInfos.Add(basePropertyInfos);
                                lastPropertyValue = ResolvePropertyValue(basePropertyInfos, lastPropertyValue);
                                indexParameter = indexedProperties[1];
                            }
                            else
                            {
                                // Form "[key]" indexes the current value directly with "key".
                                indexParameter = propertyString.Trim('[', ']');
                            }

                            // Indexers are looked up under the name Item. With exactly one index
                            // parameter the text argument is converted with the invariant culture,
                            // e.g. "2" becomes the int 2 for a list.
                            var property2 = this.GetPropertyInfo("Item", lastPropertyValue);
                            if (property2 != null)
                            {
                                var indexParameters = property2.GetIndexParameters();
                                if (indexParameters.Length == 1 && !indexParameters[0].ParameterType.IsInstanceOfType(indexParameter))
                                    indexParameter = Convert.ChangeType(indexParameter, indexParameters[0].ParameterType, CultureInfo.InvariantCulture);
                            }
                            var property2Infos = new PropertyInfos(property2, indexParameter);
                            lastPropertyValue = ResolvePropertyValue(property2Infos, lastPropertyValue);
                            resolvedInfos.Add(property2Infos);
                        }
                        else
                        {
                            var propertyInfo = this.GetPropertyInfo(propertyString, lastPropertyValue);
                            var propertyInfos = new PropertyInfos(propertyInfo);
                            lastPropertyValue = ResolvePropertyValue(propertyInfos, lastPropertyValue);
                            resolvedInfos.Add(propertyInfos);
                        }

                        lastPropertyName = propertyString;
                    }

                    this.propertyInfoCache.AddRange(resolvedInfos);
                    return lastPropertyValue;
                }
            }

            return null;
        }

        #endregion Private Methods

        #region Protected Classes

        /// <summary>
        /// One cached reflection step: the property plus, for indexers, the single index argument
        /// in the array form PropertyInfo.GetValue takes; Parameters is null for plain properties.
        /// </summary>
        protected class PropertyInfos
        {
            #region Public Constructors

            public PropertyInfos(PropertyInfo info, Object parameter = null)
            {
                this.PropertyInfo = info;

                if (parameter == null)
                    this.Parameters = null;
                else
                    this.Parameters = new[] { parameter };
            }

            #endregion Public Constructors

            #region Public Properties

            public object[] Parameters { get; set; }

            public PropertyInfo PropertyInfo { get; set; }

            #endregion Public Properties
        }

        #endregion Protected Classes
    }
}

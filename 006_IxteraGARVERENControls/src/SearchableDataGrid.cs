using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Ixtera.GARVEREN.Controls.Resources;
using Ixtera.GARVEREN.Extensions;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Represents an advanced <see cref="System.Windows.Controls.DataGrid"/> type with extended behavior such as 
    /// search functionality.
    /// </summary>
    [TemplatePart(Name = SearchBoxPartName, Type = typeof(SearchBox))]
    public class SearchableDataGrid : DataGrid
    {
        /// <summary>
        /// Represents the name of the search box part in the control template.
        /// </summary>
        private const string SearchBoxPartName = "PART_SearchBox";

        /// <summary>
        /// Dependency property key for the <see cref="IsEmpty"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey IsEmptyPropertyKey;

        /// <summary>
        /// Dependency property key for the <see cref="IsFiltering"/> dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey IsFilteringPropertyKey;

        /// <summary>
        /// Identifies the ColumnDescriptors dependency property.
        /// </summary>
        public static readonly DependencyProperty ColumnDescriptorsProperty;

        /// <summary>
        /// Identifies the EmptyFilteredMessage dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyFilteredMessageProperty;

        /// <summary>
        /// Identifies the EmptyFilteredTitle dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyFilteredTitleProperty;

        /// <summary>
        /// Identifies the EmptyMessage dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyMessageProperty;

        /// <summary>
        /// Identifies the EmptyTitle dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyTitleProperty;

        /// <summary>
        /// Identifies the Header dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty;

        /// <summary>
        /// Identifies the HeaderTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty;

        /// <summary>
        /// Identifies the IsFiltering dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFilteringProperty;

        /// <summary>
        /// Identifies the IsEmpty dependency property.
        /// </summary>
        internal static readonly DependencyProperty IsEmptyProperty;

        /// <summary>
        /// Identifies the SearchText dependency property.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty;

        /// <summary>
        /// Identifies the SelectedSearchScope dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedSearchScopeProperty;

        /// <summary>
        /// Identifies the SearchScopes dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey SearchScopesPropertyKey;

        /// <summary>
        /// Contains the base items source property meta data from the <see cref="DataGrid"/> type.
        /// It is used to retrieve the default coerce callback for items source.
        /// </summary>
        private static readonly PropertyMetadata baseItemsSourceMetaData;

        /// <summary>
        /// Contains the base filter predicate.
        /// </summary>
        private Predicate<object> baseFilter;

        /// <summary>
        /// Contains the property descriptors dictionary for the current items source. Both the key and the value
        /// are case-sensitive. The key is the member name used while creating or binding the column instance. The
        /// value is the property descriptor created for the item.
        /// </summary>
        private Dictionary<string, PropertyDescriptor> descriptors;

        /// <summary>
        /// Contains the part search box instance.
        /// </summary>
        private SearchBox partSearchBox;

        /// <summary>
        /// Identifies the SearchScopes dependency property.
        /// </summary>
        public static readonly DependencyProperty SearchScopesProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchableDataGrid"/> type.
        /// </summary>
        static SearchableDataGrid()
        {
            IsEmptyPropertyKey = DependencyProperty.RegisterReadOnly(
              name: nameof(IsEmpty),
              propertyType: typeof(bool),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: false));

            IsFilteringPropertyKey = DependencyProperty.RegisterReadOnly(
              name: nameof(IsFiltering),
              propertyType: typeof(bool),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: false));

            ColumnDescriptorsProperty = DependencyProperty.Register(
              name: nameof(ColumnDescriptors),
              propertyType: typeof(ColumnDescriptorCollection),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null,
                propertyChangedCallback: OnColumnDescriptorsChanged,
                coerceValueCallback: OnCoerceColumnDescriptors));

            EmptyFilteredMessageProperty = DependencyProperty.Register(
              name: nameof(EmptyFilteredMessage),
              propertyType: typeof(string),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null));

            EmptyFilteredTitleProperty = DependencyProperty.Register(
              name: nameof(EmptyFilteredTitle),
              propertyType: typeof(string),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null));

            EmptyMessageProperty = DependencyProperty.Register(
              name: nameof(EmptyMessage),
              propertyType: typeof(string),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null));

            EmptyTitleProperty = DependencyProperty.Register(
              name: nameof(EmptyTitle),
              propertyType: typeof(string),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null));

            HeaderProperty = DependencyProperty.Register(
              name: nameof(Header),
              propertyType: typeof(object),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null));

            HeaderTemplateProperty = DependencyProperty.Register(
              name: nameof(HeaderTemplate),
              propertyType: typeof(DataTemplate),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null));

            IsFilteringProperty = IsFilteringPropertyKey.DependencyProperty;
            IsEmptyProperty = IsEmptyPropertyKey.DependencyProperty;

            SearchTextProperty = DependencyProperty.Register(
              name: nameof(SearchText),
              propertyType: typeof(string),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null,
                propertyChangedCallback: OnSearchChanged));

            SelectedSearchScopeProperty = DependencyProperty.Register(
              name: nameof(SelectedSearchScope),
              propertyType: typeof(object),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null,
                propertyChangedCallback: OnSearchChanged,
                coerceValueCallback: OnCoerceSelectedSearchScope));

            SearchScopesPropertyKey = DependencyProperty.RegisterReadOnly(
              name: nameof(SearchScopes),
              propertyType: typeof(ColumnDescriptorCollection),
              ownerType: typeof(SearchableDataGrid),
              typeMetadata: new PropertyMetadata(
                defaultValue: null,
                propertyChangedCallback: OnSearchScopesChanged,
                coerceValueCallback: OnCoerceSearchScopes));

            SearchScopesProperty = SearchScopesPropertyKey.DependencyProperty;

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
              forType: typeof(SearchableDataGrid),
              typeMetadata: new FrameworkPropertyMetadata(
                defaultValue: typeof(SearchableDataGrid)));

            baseItemsSourceMetaData = ItemsControl.ItemsSourceProperty.GetMetadata(typeof(DataGrid));
            ItemsControl.ItemsSourceProperty.OverrideMetadata(
              forType: typeof(SearchableDataGrid),
              typeMetadata: new FrameworkPropertyMetadata(
                propertyChangedCallback: null,
                coerceValueCallback: OnCoerceItemsSource));
        }

        /// <summary>
        /// Gets or sets the collection of explicit column definitions.
        /// </summary>
        public ColumnDescriptorCollection ColumnDescriptors
        {
            get { return (ColumnDescriptorCollection)GetValue(ColumnDescriptorsProperty); }
            set { SetValue(ColumnDescriptorsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message of the empty state user interface if filtering is applied.
        /// </summary>
        /// <seealso cref="IsFiltering"/>
        /// <seealso cref="EmptyFilteredTitle"/>
        /// <seealso cref="EmptyTitle"/>
        /// <seealso cref="EmptyMessage"/>
        public string EmptyFilteredMessage
        {
            get { return (string)GetValue(EmptyFilteredMessageProperty); }
            set { SetValue(EmptyFilteredMessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title of the empty state user interface if filtering is applied.
        /// </summary>
        /// <seealso cref="IsFiltering"/>
        /// <seealso cref="EmptyTitle"/>
        /// <seealso cref="EmptyMessage"/>
        /// <seealso cref="EmptyFilteredMessage"/>
        public string EmptyFilteredTitle
        {
            get { return (string)GetValue(EmptyFilteredTitleProperty); }
            set { SetValue(EmptyFilteredTitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the message of the empty state user interface.
        /// </summary>
        /// <seealso cref="IsEmpty"/>
        /// <seealso cref="EmptyTitle"/>
        /// <seealso cref="EmptyFilteredMessage"/>
        /// <seealso cref="EmptyFilteredTitle"/>
        public string EmptyMessage
        {
            get { return (string)GetValue(EmptyMessageProperty); }
            set { SetValue(EmptyMessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets the title of the empty state user interface.
        /// </summary>
        /// <seealso cref="IsEmpty"/>
        /// <seealso cref="EmptyMessage"/>
        /// <seealso cref="EmptyFilteredTitle"/>
        /// <seealso cref="EmptyFilteredMessage"/>
        public string EmptyTitle
        {
            get { return (string)GetValue(EmptyTitleProperty); }
            set { SetValue(EmptyTitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the content of the header.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the header template of the search box.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Gets whether the control is currently filtering the items.
        /// </summary>
        public bool IsFiltering
        {
            get { return (bool)GetValue(IsFilteringProperty); }
            private set { SetValue(IsFilteringPropertyKey, value); }
        }

        /// <summary>
        /// Gets the search scopes collection.
        /// </summary>
        public ColumnDescriptorCollection SearchScopes
        {
            get { return (ColumnDescriptorCollection)GetValue(SearchScopesProperty); }
            set { SetValue(SearchScopesPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected search scope. The search scope is an object because you could also directly set a custom
        /// object here instead of a column descriptor instance. That object is then used in a custom binding filter implementation.
        /// </summary>
        public object SelectedSearchScope
        {
            get { return GetValue(SelectedSearchScopeProperty); }
            set { SetValue(SelectedSearchScopeProperty, value); }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as layout rounding)
        /// call ApplyTemplate(). In simplest terms, this means the method is called just before a UI element displays in an application.
        /// For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            partSearchBox = GetTemplateChild(SearchBoxPartName) as SearchBox;
            CoerceValue(ColumnDescriptorsProperty);
            CoerceValue(SearchScopesProperty);
        }

        /// <summary>
        /// Invoked when the value of the <see cref="System.Windows.Controls.ItemsControl.ItemsSource" /> property changes. Overrides
        /// <see cref="System.Windows.Controls.ItemsControl.OnItemsSourceChanged(System.Collections.IEnumerable, System.Collections.IEnumerable)" />.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            ICollectionView cv;
            if ((cv = newValue as ICollectionView) != null)
            {
                baseFilter = cv.Filter;
            }

            INotifyCollectionChanged ncc;
            if ((ncc = oldValue as INotifyCollectionChanged) != null)
            {
                ncc.CollectionChanged -= OnSourceCollectionChanged;
            }

            if ((ncc = newValue as INotifyCollectionChanged) != null)
            {
                ncc.CollectionChanged += OnSourceCollectionChanged;
            }

            IsEmpty = newValue == null || !(newValue.Cast<object>().Any());

            // Reset the search scopes by coercing them.
            CoerceValue(ColumnDescriptorsProperty);

            CreateSearchDescriptors(this);

            // Ensure that the filter is applied, if there is already a filter string entered.
            if (!string.IsNullOrEmpty(SearchText))
            {
                TriggerSearch();
            }
        }

        /// <summary>
        /// Gets whether the items source is empty.
        /// </summary>
        internal bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            private set { SetValue(IsEmptyPropertyKey, value); }
        }

        /// <summary>
        /// Whether to use the search scope header as the member name, or to perform the search in all columns, if the search scope
        /// is set to all columns (also, if the header is used directly).
        /// </summary>
        internal bool UseSearchScopeHeaderAsMember
        {
            get;
            set;
        }

        /// <summary>
        /// Creates the search descriptor from the given dependency object.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        private static void CreateSearchDescriptors(DependencyObject d)
        {
            if (!IsFrameworkElementInitialized(d))
            {
                return;
            }

            SearchableDataGrid sdg;
            if ((sdg = d as SearchableDataGrid) != null && sdg.ItemsSource != null)
            {
                object item;
                var cv = sdg.ItemsSource as ICollectionView;

                // Retrieve first element.
                if (cv != null && cv.SourceCollection != null)
                {
                    item = cv.SourceCollection.OfType<object>().FirstOrDefault();
                }
                else
                {
                    item = sdg.ItemsSource.OfType<object>().FirstOrDefault();
                }

                if (item != null)
                {
                    sdg.CreateSearchDescriptors(item);
                }
            }
        }

        /// <summary>
        /// Gets the header of the column.
        /// </summary>
        /// <param name="column">The data grid text column.</param>
        /// <returns>A string representing the header.</returns>
        private static string GetHeader(DataGridTextColumn column)
        {
            if (!string.IsNullOrEmpty(column.HeaderStringFormat))
            {
                return string.Format(column.HeaderStringFormat, column.Header);
            }

            string header;
            if ((header = column.Header as string) != null)
            {
                return header;
            }

            return null;
        }

        /// <summary>
        /// Returns a value indicating whether the given object is a <see cref="FrameworkElement" /> type and whether it has been initialized.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <returns><strong>true</strong> if it has been initialized, <strong>false</strong> otherwise.</returns>
        private static bool IsFrameworkElementInitialized(DependencyObject d)
        {
            var fe = d as FrameworkElement;

            // We consider regular dependency objects as initialized.
            return fe == null || fe.IsInitialized;
        }

        /// <summary>
        /// Coerces the column descriptors.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="basevalue">The base value that should be coerced.</param>
        /// <returns>The coerced value.</returns>
        private static object OnCoerceColumnDescriptors(DependencyObject d, object basevalue)
        {
            if (basevalue == null)
            {
                var collection = new ColumnDescriptorCollection();

                DataGrid dg;
                if ((dg = d as DataGrid) != null && dg.Columns != null && dg.Columns.Count > 0)
                {
                    foreach (var column in dg.Columns.OfType<DataGridTextColumn>())
                    {
                        var header = GetHeader(column);
                        if (string.IsNullOrEmpty(header))
                        {
                            continue;
                        }

                        Binding binding;
                        string path;
                        if ((binding = column.Binding as Binding) != null &&
                          binding.Converter == null &&
                          binding.Path != null &&
                          !string.IsNullOrEmpty(path = binding.Path.Path) &&
                          !path.Contains("."))
                        {
                            collection.Add(new ColumnDescriptor
                            {
                                Header = header,
                                MemberName = path
                            });
                        }
                    }
                }

                if (collection.Count > 0)
                {
                    return collection;
                }
            }

            return basevalue;
        }

        /// <summary>
        /// Coerces the items source.
        /// </summary>
        /// <param name="d">The dependency objct.</param>
        /// <param name="basevalue">The source collection that should be transformed into a list collection view and hooked into the data grid.</param>
        /// <returns>The new <see cref="ListCollectionView"/> instance.</returns>
        private static object OnCoerceItemsSource(DependencyObject d, object basevalue)
        {
            var canSort = (bool)d.GetValue(DataGrid.RestoreSortOrderOnItemsSourceChangeProperty);
            if (!canSort && baseItemsSourceMetaData != null && baseItemsSourceMetaData.CoerceValueCallback != null)
            {
                basevalue = baseItemsSourceMetaData.CoerceValueCallback(d, basevalue);
            }

            // We still don't have any items source set, so we can return.
            if (basevalue == null)
            {
                return null;
            }

            // If it is already live, return it "as-is".
            if (basevalue is ICollectionViewLiveShaping)
            {
                return basevalue;
            }

            // Otherwise, wrap it into a list collection view.
            ListCollectionView rlv = null;
            if (basevalue is IList)
            {
                rlv = new ListCollectionView((IList)basevalue);
            }
            else
            {
                rlv = new ListCollectionView (((IEnumerable)basevalue).Cast<object>().ToList());
            }

            // This makes the LCV "live". Live means that as opposed to having a static list
            // of items, the list is being modified along with the source collection . That allows for explicitely
            // performing sorting, searching and grouping on top of an already existing collection view
            // instance. Ordinarily, if you want to actually group, sort or search, you need to explicitely create a
            // ListCollectionView and use the GroupDescriptions.Add,
            // SortDescriptions.Add and Filter = pred methods/properties to selectively search in that collection.
            rlv.IsLiveFiltering = true;
            return rlv;
        }

        /// <summary>
        /// Coerces the search scopes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="basevalue">The base value that should be coerced.</param>
        /// <returns>The coerced value.</returns>
        private static object OnCoerceSearchScopes(DependencyObject d, object basevalue)
        {
            // We only want to work on initialized framework elements: This happens when using the element within
            // dialogs. The dialogs themselves are already initialized while the element is not yet.
            if (!IsFrameworkElementInitialized(d))
            {
                return basevalue;
            }

            if (basevalue == null)
            {
                var cd = d.GetValue(ColumnDescriptorsProperty) as ColumnDescriptorCollection;
                if (cd != null)
                {
                    var scopes = new ColumnDescriptorCollection(cd);
                    scopes.Insert(
                      index: 0,
                      item: new ColumnDescriptor
                      {
                          Header = global::Ixtera.GARVEREN.Controls.Resources.Resources.SearchableDataGrid_AllColumns,
                          Watermark = global::Ixtera.GARVEREN.Controls.Resources.Resources.SearchableDataGrid_SearchIn_AllColumns,
                          MemberName = string.Empty
                      });

                    basevalue = scopes;
                }
            }

            return basevalue;
        }

        /// <summary>
        /// Coerces the selected search scope in case the search scopes are cleared.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="basevalue">The base value that should be coerced.</param>
        /// <returns>The coerced value.</returns>
        private static object OnCoerceSelectedSearchScope(DependencyObject d, object basevalue)
        {
            // We only want to work on initialized framework elements: This happens when using the element within
            // dialogs. The dialogs themselves are already initialized while the element is not yet.
            if (!IsFrameworkElementInitialized(d))
            {
                return basevalue;
            }

            // If the value is not one of the scopes, we reset it to the first scope.
            var searchScopes = d.GetValue(SearchScopesProperty) as ColumnDescriptorCollection;
            ColumnDescriptor selectedScope;
            if (searchScopes != null &&
              searchScopes.Count > 1 &&
              ((selectedScope = basevalue as ColumnDescriptor) == null ||
                !searchScopes.Contains(selectedScope)))
            {
                return searchScopes[0];
            }

            return basevalue;
        }

        /// <summary>
        /// Invoked if the <see cref="ColumnDescriptorsProperty"/> dependency property changes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event arguments.</param>
        private static void OnColumnDescriptorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // We reset the search scopes to ensure that they are built again in the updated order.
            d.SetValue(SearchScopesPropertyKey, null);
        }

        /// <summary>
        /// Invoked if the <see cref="SearchText"/> dependency property changes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event arguments.</param>
        private static void OnSearchChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // We only want to work on initialized framework elements: This happens when using the element within
            // dialogs. The dialogs themselves are already initialized while the element is not yet.
            if (!IsFrameworkElementInitialized(d))
            {
                return;
            }

            SearchableDataGrid sdg;
            if ((sdg = d as SearchableDataGrid) != null)
            {
                sdg.TriggerSearch();
                sdg.IsFiltering = !string.IsNullOrEmpty(sdg.SearchText);
            }
        }

        /// <summary>
        /// Invoked if the <see cref="SearchScopesProperty"/> dependency property changes.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The event arguments.</param>
        private static void OnSearchScopesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Coerce also the search scope, in case the search scope value is no longer present in the new
            // search scope collection.
            d.CoerceValue(SelectedSearchScopeProperty);

            CreateSearchDescriptors(d);
        }

        /// <summary>
        /// Combines the specified predicates into one or reduces the number to one predicate.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="useAnd">If set to <strong>true</strong>, the AND operator is used, otherwise the OR operator is used.</param>
        /// <param name="predicates">The predicates to be combined or reduced.</param>
        /// <returns>
        /// The combined predicates.
        /// </returns>
        private Predicate<T> CombinePredicates<T>(bool useAnd, params Predicate<T>[] predicates)
        {
            if (predicates == null)
            {
                return null;
            }

            predicates = predicates.Where(it => it != null).ToArray();

            if (predicates.Length == 0)
            {
                return null;
            }

            if (predicates.Length == 1)
            {
                return predicates[0];
            }

            if (useAnd)
            {
                return predicates.Skip(1).Aggregate(predicates[0], (a, b) => it => a(it) && b(it));
            }
            else
            {
                return predicates.Skip(1).Aggregate(predicates[0], (a, b) => it => a(it) || b(it));
            }
        }

        /// <summary>
        /// Creates a case-insensitive predicate that operates on the specified string representation of an item (usually
        /// a <see cref="System.ComponentModel.PropertyDescriptor"/> item).
        /// </summary>
        /// <returns>The predicate.</returns>
        private Predicate<object> CreateFilter()
        {
            if (string.IsNullOrEmpty(SearchText))
            {
                return baseFilter;
            }

            ColumnDescriptor sd;
            if ((sd = SelectedSearchScope as ColumnDescriptor) != null && !string.IsNullOrEmpty(sd.MemberName))
            {
                return this.CombinePredicates<object>(true, baseFilter, CreateFilter(sd.MemberName));
            }
            else
            {
                if (SearchScopes == null)
                {
                    return baseFilter;
                }

                var combined = this.CombinePredicates<object>(false, SearchScopes.Where(it => !string.IsNullOrEmpty(it.MemberName)).Select(it =>
                    CreateFilter(it.MemberName)).ToArray());

                return this.CombinePredicates<object>(true, baseFilter, combined);
            }
        }

        /// <summary>
        /// Creates the filter for the specified member name.
        /// </summary>
        /// <param name="memberName">The member name to be matched.</param>
        /// <returns>The predicate.</returns>
        private Predicate<object> CreateFilter(string memberName)
        {
            return o => Filter(memberName, o);
        }

        /// <summary>
        /// Creates the search descriptors.
        /// </summary>
        /// <param name="item">The item used to create the property descriptors.</param>
        private void CreateSearchDescriptors(object item)
        {
            ICustomTypeDescriptor typeDescriptor;
            PropertyDescriptorCollection properties;
            if ((typeDescriptor = item as ICustomTypeDescriptor) != null)
            {
                properties = typeDescriptor.GetProperties();
            }
            else
            {
                properties = TypeDescriptor.GetProperties(item);
            }

            CreateSearchDescriptors(properties);
        }

        /// <summary>
        /// Creates the search descriptors.
        /// </summary>
        /// <param name="properties">The properties.</param>
        private void CreateSearchDescriptors(PropertyDescriptorCollection properties)
        {
            if (SearchScopes == null)
            {
                return;
            }

            // The search scopes are matched by their headers instead of their member names.
            if (UseSearchScopeHeaderAsMember)
            {
                var properyDescriptorResults = properties.
                  Cast<PropertyDescriptor>().
                  Join(
                    inner: SearchScopes,
                    outerKeySelector: it => it.Name,
                    innerKeySelector: it => it.Header,
                    resultSelector: (descriptor, columnDescriptor) => new { descriptor, columnDescriptor });

                descriptors = properyDescriptorResults.
                  ToDictionary(it => it.columnDescriptor.MemberName, it => it.descriptor);
            }
            else
            {
                // This LINQ query will select all PropertyDescriptor instances which names are listed in
                // the SearchScopes collection.
                var properyDescriptorResults = properties.
                  Cast<PropertyDescriptor>().
                  Where(it => SearchScopes.Contains(it.Name));

                descriptors = properyDescriptorResults.
                  ToDictionary(
                    keySelector: it => it.Name,
                    elementSelector: it => it);
            }
        }

        /// <summary>
        /// Determines whether a given property name matches the specified filter.
        /// </summary>
        /// <param name="memberName">The name of the item's property to be matched.</param>
        /// <param name="obj">The object instance that is being searched.</param>
        /// <returns><strong>true</strong> if the name is matching, <strong>false</strong> otherwise.</returns>
        private bool Filter(string memberName, object obj)
        {
            if (descriptors != null && descriptors.ContainsKey(memberName))
            {
                var property = descriptors[memberName];
                if (property != null)
                {
                    var value = property.GetValue(obj);
                    if (value == null)
                    {
                        return false;
                    }

                    var valueString = value.ToString();

                    return valueString.Search(SearchText, StringComparison.CurrentCultureIgnoreCase);
                }
            }

            return false;
        }

        /// <summary>
        /// Occurs when the source collection changes its content.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments for the notify collection changed event.</param>
        /// <seealso cref="INotifyCollectionChanged.CollectionChanged"/>.
        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    IsEmpty = false;

                    // Coerce the new source collection if a source collection is already set.
                    CoerceValue(ColumnDescriptorsProperty);
                    CoerceValue(SearchScopesProperty);
                    break;

                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Reset:

                    var source = sender as IEnumerable;
                    var wasEmpty = IsEmpty;
                    if (source != null)
                    {
                        IsEmpty = !(source.OfType<object>().Any());
                    }

                    // If the control was empty before but is not empty right now, we have to coerce the collections
                    // as well.
                    if (!IsEmpty && wasEmpty)
                    {
                        CoerceValue(ColumnDescriptorsProperty);
                        CoerceValue(SearchScopesProperty);
                    }

                    break;
            }
        }

        /// <summary>
        /// Triggers the search.
        /// </summary>
        private void TriggerSearch()
        {
            var filterableCollection = ItemsSource as ICollectionView;
            if (filterableCollection != null)
            {
                // Perform the search (synchronously).
                filterableCollection.CollectionChanged -= OnSourceCollectionChanged;
                filterableCollection.Filter = CreateFilter();
                filterableCollection.CollectionChanged += OnSourceCollectionChanged;
            }
        }
    }
}

/*
 * Combines the predicates reported by a list of FilterControlFilter children into the Filter of a
 * bound ICollectionView, and saves and restores named sets of filter states as favorites. Each
 * child's FilterChanged event reaches ApplyFilter, which records or drops that child's predicate
 * in filterPredicates. Unless a DeferFilterApply scope is open, it then rebuilds the view filter,
 * updates FilterCount and clears the selected favorite. Inside a scope, changes only set
 * applyFilterNeeded, and disposing a deferring scope applies them once. Selecting a favorite
 * pushes its FilterState list back into the filters while
 * isSelectedFavoritePropertyChangingAllowed stops the resulting changes from clearing that same
 * selection. MaxVisibleFilters caps how many children are Visible at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Threading;
using Ixtera.GARVEREN.Commands;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Child elements written inside the control in XAML are added to Filters. OnApplyTemplate
    /// throws when either of the two declared template parts is missing, while the two popup parts
    /// it looks up may be absent.
    /// </summary>
    [ContentProperty("Filters")]
    [TemplatePart(Name = "PART_ResetAllButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_HideButton", Type = typeof(ToggleButton))]
    public class FilterControl : Control
    {
        #region Fields

        /// <summary>
        /// Set when ApplyFilter ran while suppressApplyFilter was on, so the filter still has to be
        /// rebuilt; DeferFilterUpdateDisposable.Dispose consumes it.
        /// </summary>
        private bool applyFilterNeeded;
        /// <summary>
        /// True while this control itself changes the view's Filter. ItemsSource_CollectionChanged
        /// ignores the view's notifications during that time, so the refresh is not fed back into
        /// every filter's OnItemsSourceChanged.
        /// </summary>
        private bool disableItemsSourceChangedEvent;
        /// <summary>
        /// True only while OnDeleteFavorite removes an item from Favorites, so a SelectedFavorite
        /// change raised during the removal does not push that favorite's states into the filters.
        /// </summary>
        private bool isDeletingFavoriteInProgress;
        /// <summary>
        /// Set by the DeferFilterUpdateDisposable constructor and cleared by its Dispose; while it
        /// is set, ShouldApplyFilterPredicates refuses to rebuild the view filter.
        /// </summary>
        private bool suppressApplyFilter;

        public static readonly DependencyProperty FavoriteSelectionHeaderProperty =
            DependencyProperty.Register("FavoriteSelectionHeader", typeof(string), typeof(FilterControl),
                                        new PropertyMetadata("Favorites"));

        /// <summary>
        /// Internal so only the template and this class drive it; a non-null value restores that
        /// favorite's filter states through the callback.
        /// </summary>
        internal static readonly DependencyProperty SelectedFavoriteProperty =
            DependencyProperty.Register("SelectedFavorite", typeof(FilterFavorite), typeof(FilterControl),
                                        new PropertyMetadata(null, SelectedFavoritePropertyChangedCallback));

        /// <summary>
        /// The callback of FilterSelectionCountDisplay appends the count text to this header and
        /// later replaces it.
        /// </summary>
        public static readonly DependencyProperty FilterSelectionHeaderProperty =
            DependencyProperty.Register("FilterSelectionHeader", typeof(string), typeof(FilterControl),
                                        new PropertyMetadata("SELECT FILTERS"));

        public static readonly DependencyProperty IsCollapsedProperty =
            DependencyProperty.Register("IsCollapsed", typeof(bool), typeof(FilterControl),
                                        new PropertyMetadata(false));

        public static readonly DependencyProperty IsFilterSelectionPopupOpenProperty =
            DependencyProperty.Register("IsFilterSelectionPopupOpen", typeof(bool), typeof(FilterControl),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Written only by UpdateFilterSelectionProperties, as the number of children whose
        /// Visibility is Visible.
        /// </summary>
        public static readonly DependencyProperty VisibleFiltersProperty =
            DependencyProperty.Register("VisibleFilters", typeof(int), typeof(FilterControl),
                                        new PropertyMetadata(0));

        /// <summary>
        /// The callback only re-evaluates OpenFavoriteSelection, and only when Favorites is empty.
        /// </summary>
        public static readonly DependencyProperty IsFavoriteSelectionPopupOpenProperty =
                    DependencyProperty.Register("IsFavoriteSelectionPopupOpen", typeof(bool),
                                                typeof(FilterControl),
                                                new PropertyMetadata(
                                                    false,
                                                    IsFavoriteSelectionPopupOpenPropertyChangedCallback));

        /// <summary>
        /// Holds text of the form "(visible/max)"; each change rewrites FilterSelectionHeader to
        /// end with the new text.
        /// </summary>
        public static readonly DependencyProperty FilterSelectionCountDisplayProperty =
                    DependencyProperty.Register("FilterSelectionCountDisplay", typeof(string), typeof(FilterControl),
                                                new PropertyMetadata(null,
                                                                     FilterSelectionCountDisplayPropertyChangedCallback));

        /// <summary>
        /// True while fewer children are Visible than the cap computed in
        /// UpdateFilterSelectionProperties.
        /// </summary>
        public static readonly DependencyProperty IsFilterSelectionEnabledProperty =
                    DependencyProperty.Register("IsFilterSelectionEnabled", typeof(bool), typeof(FilterControl),
                                                new PropertyMetadata(false));

        /// <summary>
        /// Default cap of 8 visible filters; lowering it collapses and resets the filters beyond
        /// the new cap.
        /// </summary>
        public static readonly DependencyProperty MaxVisibleFiltersProperty =
            DependencyProperty.Register("MaxVisibleFilters", typeof(int), typeof(FilterControl),
                                        new PropertyMetadata(8, MaxVisibleFiltersChanged));

        public static readonly DependencyProperty CollapsedWidthProperty =
            DependencyProperty.Register("CollapsedWidth", typeof(double), typeof(FilterControl),
                                        new PropertyMetadata(50.0));

        /// <summary>
        /// Number of entries in filterPredicates after the last rebuild. The CLR property has no
        /// setter, so the control writes it through SetFilterCount.
        /// </summary>
        public static readonly DependencyProperty FilterCountProperty =
            DependencyProperty.Register("FilterCount", typeof(int), typeof(FilterControl),
                                        new PropertyMetadata(0));

        public static readonly DependencyProperty ResetButtonTextProperty =
            DependencyProperty.Register("ResetButtonText", typeof(string), typeof(FilterControl),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Replacing the view re-attaches every filter to it and moves the CollectionChanged
        /// subscription from the old view to the new one.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(ICollectionView), typeof(FilterControl),
                                        new PropertyMetadata(null, ItemsSourcePropertyChangedCallback));

        /// <summary>
        /// The callback detaches every filter of the old collection and attaches every filter of
        /// the new one, including their event handlers.
        /// </summary>
        public static readonly DependencyProperty FiltersProperty =
                    DependencyProperty.Register("Filters", typeof(ObservableCollection<FilterControlFilter>),
                                                typeof(FilterControl),
                                                new PropertyMetadata(null, FiltersPropertyChangedCallback));

        public static readonly DependencyProperty EditFilterListButtonToolTipProperty =
            DependencyProperty.Register("EditFilterListButtonToolTip", typeof(string), typeof(FilterControl),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Replaced only by the constructor and SetFavorites, since the setter is private.
        /// </summary>
        public static readonly DependencyProperty FavoritesProperty =
                    DependencyProperty.Register("Favorites", typeof(ObservableCollection<FilterFavorite>),
                                                typeof(FilterControl), new PropertyMetadata(null));

        public static readonly DependencyProperty FilterFavoritesCloseButtonToolTipProperty =
            DependencyProperty.Register("FilterFavoritesCloseButtonToolTip", typeof(string), typeof(FilterControl),
                                        new PropertyMetadata(null));

        public static readonly DependencyProperty FiltersSelectionCloseButtonToolTipProperty =
                    DependencyProperty.Register("FiltersSelectionCloseButtonToolTip", typeof(string), typeof(FilterControl),
                                                new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(FilterControl),
                                        new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderToggleButtonToolTipProperty =
                    DependencyProperty.Register("HeaderToggleButtonToolTip", typeof(string), typeof(FilterControl),
                                                new PropertyMetadata(null));

        public static readonly DependencyProperty OpenFavoriteSelectionButtonToolTipProperty =
                    DependencyProperty.Register("OpenFavoriteSelectionButtonToolTip", typeof(string),
                                                typeof(FilterControl),
                                                new PropertyMetadata(null));

        public static readonly DependencyProperty ResetButtonToolTipProperty =
            DependencyProperty.Register("ResetButtonToolTip", typeof(string), typeof(FilterControl),
                                        new PropertyMetadata(null));

        public static readonly DependencyProperty SaveAsFavoriteButtonToolTipProperty =
                    DependencyProperty.Register("SaveAsFavoriteButtonToolTip", typeof(string), typeof(FilterControl),
                                                new PropertyMetadata(null));

        /// <summary>
        /// The three favorite commands are dependency properties so the template can bind its
        /// buttons to them.
        /// </summary>
        internal static readonly DependencyProperty DeleteFavoriteProperty =
                    DependencyProperty.Register("DeleteFavorite", typeof(DelegateCommand<FilterFavorite>),
                                                typeof(FilterControl), new PropertyMetadata(null));

        internal static readonly DependencyProperty OpenFavoriteSelectionProperty =
            DependencyProperty.Register("OpenFavoriteSelection", typeof(DelegateCommand), typeof(FilterControl),
                                        new PropertyMetadata(null));

        internal static readonly DependencyProperty SaveAsFavoriteProperty =
            DependencyProperty.Register("SaveAsFavorite", typeof(DelegateCommand), typeof(FilterControl),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Maps each filter object that currently has a non-null FilterValue to its latest
        /// predicate. An item passes the view filter only when every stored predicate accepts it.
        /// </summary>
        private readonly Dictionary<object, Predicate<object>> filterPredicates = new Dictionary<object, Predicate<object>>();
        /// <summary>
        /// When false, SetSelectedFavoriteToNull does nothing. It is turned off while a favorite is
        /// restored, while Favorites is replaced and while ItemsSource changes, so the filter
        /// changes these cause keep the current selection.
        /// </summary>
        private bool isSelectedFavoritePropertyChangingAllowed = true;
        #endregion

        static FilterControl()
        {
            // Makes the theme style keyed by FilterControl the default style, which must supply
            // the template parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FilterControl), new FrameworkPropertyMetadata(typeof(FilterControl)));
        }

        public FilterControl()
        {
            // Assigning Filters here runs FiltersPropertyChangedCallback, which subscribes to
            // CollectionChanged, so children added later from XAML go through PrepareNewItems.
            Filters = new ObservableCollection<FilterControlFilter>();
            Favorites = new ObservableCollection<FilterFavorite>();
            // Reset is enabled only while at least one predicate is active.
            ResetAllFilters = new DelegateCommand(OnResetAllFilters, () => FilterCount > 0);
            DeleteFavorite = new DelegateCommand<FilterFavorite>(OnDeleteFavorite);
            // Saving is enabled only while no favorite is selected. OpenFavoriteSelection does
            // nothing when executed; it only supplies an enabled state that is true while
            // favorites exist.
            SaveAsFavorite = new DelegateCommand(OnAddFavorite, () => SelectedFavorite == null);
            OpenFavoriteSelection = new DelegateCommand(() => { }, () => Favorites.Any());
        }

        #region Events

        /// <summary>
        /// Raised for each item the view evaluates, and only while at least one predicate is
        /// active. The args carry whether any predicate rejected the item, and the item stays
        /// visible exactly when the args report IsFiltered false after the handlers have run.
        /// </summary>
        public event EventHandler<ItemsSourceFilteringEventArgs> ItemsSourceFiltering;

        /// <summary>
        /// Handlers supply the favorite's name through the event args; OnAddFavorite does nothing
        /// when no handler is attached or the name stays null.
        /// </summary>
        public event SaveAsFavoriteClickEventHandler SaveAsFavoriteClick;
        #endregion

        #region Properties

        public double CollapsedWidth
        {
            get { return (double)GetValue(CollapsedWidthProperty); }
            set { SetValue(CollapsedWidthProperty, value); }
        }

        public string EditFilterListButtonToolTip
        {
            get { return (string)GetValue(EditFilterListButtonToolTipProperty); }
            set { SetValue(EditFilterListButtonToolTipProperty, value); }
        }

        public ObservableCollection<FilterFavorite> Favorites
        {
            get { return (ObservableCollection<FilterFavorite>)GetValue(FavoritesProperty); }
            private set { SetValue(FavoritesProperty, value); }
        }

        public string FavoriteSelectionHeader
        {
            get { return (string)GetValue(FavoriteSelectionHeaderProperty); }
            set { SetValue(FavoriteSelectionHeaderProperty, value); }
        }

        public int FilterCount
        {
            get { return (int)GetValue(FilterCountProperty); }
        }

        public string FilterFavoritesCloseButtonToolTip
        {
            get { return (string)GetValue(FilterFavoritesCloseButtonToolTipProperty); }
            set { SetValue(FilterFavoritesCloseButtonToolTipProperty, value); }
        }

        public ObservableCollection<FilterControlFilter> Filters
        {
            get { return (ObservableCollection<FilterControlFilter>)GetValue(FiltersProperty); }
            set { SetValue(FiltersProperty, value); }
        }

        public string FilterSelectionCountDisplay
        {
            get { return (string)GetValue(FilterSelectionCountDisplayProperty); }
            private set { SetValue(FilterSelectionCountDisplayProperty, value); }
        }

        public string FilterSelectionHeader
        {
            get { return (string)GetValue(FilterSelectionHeaderProperty); }
            set { SetValue(FilterSelectionHeaderProperty, value); }
        }

        public string FiltersSelectionCloseButtonToolTip
        {
            get { return (string)GetValue(FiltersSelectionCloseButtonToolTipProperty); }
            set { SetValue(FiltersSelectionCloseButtonToolTipProperty, value); }
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string HeaderToggleButtonToolTip
        {
            get { return (string)GetValue(HeaderToggleButtonToolTipProperty); }
            set { SetValue(HeaderToggleButtonToolTipProperty, value); }
        }

        public bool IsCollapsed
        {
            get { return (bool)GetValue(IsCollapsedProperty); }
            set { SetValue(IsCollapsedProperty, value); }
        }

        public bool IsFavoriteSelectionPopupOpen
        {
            get { return (bool)GetValue(IsFavoriteSelectionPopupOpenProperty); }
            set { SetValue(IsFavoriteSelectionPopupOpenProperty, value); }
        }

        public bool IsFilterSelectionEnabled
        {
            get { return (bool)GetValue(IsFilterSelectionEnabledProperty); }
            private set { SetValue(IsFilterSelectionEnabledProperty, value); }
        }

        public bool IsFilterSelectionPopupOpen
        {
            get { return (bool)GetValue(IsFilterSelectionPopupOpenProperty); }
            set { SetValue(IsFilterSelectionPopupOpenProperty, value); }
        }

        public ICollectionView ItemsSource
        {
            get { return (ICollectionView)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int MaxVisibleFilters
        {
            get { return (int)GetValue(MaxVisibleFiltersProperty); }
            set { SetValue(MaxVisibleFiltersProperty, value); }
        }

        public string OpenFavoriteSelectionButtonToolTip
        {
            get { return (string)GetValue(OpenFavoriteSelectionButtonToolTipProperty); }
            set { SetValue(OpenFavoriteSelectionButtonToolTipProperty, value); }
        }

        /// <summary>
        /// Bound to PART_ResetAllButton in OnApplyTemplate.
        /// </summary>
        public DelegateCommand ResetAllFilters { get; }

        public string ResetButtonText
        {
            get { return (string)GetValue(ResetButtonTextProperty); }
            set { SetValue(ResetButtonTextProperty, value); }
        }

        public string ResetButtonToolTip
        {
            get { return (string)GetValue(ResetButtonToolTipProperty); }
            set { SetValue(ResetButtonToolTipProperty, value); }
        }

        public string SaveAsFavoriteButtonToolTip
        {
            get { return (string)GetValue(SaveAsFavoriteButtonToolTipProperty); }
            set { SetValue(SaveAsFavoriteButtonToolTipProperty, value); }
        }

        public int VisibleFilters
        {
            get { return (int)GetValue(VisibleFiltersProperty); }
            private set { SetValue(VisibleFiltersProperty, value); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads FilterCount from any element through the registered dependency property.
        /// </summary>
        public static int GetFilterCount(UIElement element)
        {
            return (int)element.GetValue(FilterCountProperty);
        }

        /// <summary>
        /// Used by this control to write its read-only FilterCount.
        /// </summary>
        public static void SetFilterCount(UIElement element, int value)
        {
            element.SetValue(FilterCountProperty, value);
        }

        /// <summary>
        /// While the returned scope is alive, filter changes still update filterPredicates but do
        /// not rebuild the view filter. With defer true, disposing applies them once. For example,
        /// three filters changed by SetFilterStates cause one rebuild instead of three. With defer
        /// false, disposing applies nothing, so the caller must set the view filter itself.
        /// </summary>
        public IDisposable DeferFilterApply(bool defer = true)
        {
            return new DeferFilterUpdateDisposable(this, defer);
        }
        #endregion
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A missing part is reported by the null check, since the cast of a null template
            // child yields null.
            PART_ResetAllButton = (Button)GetTemplateChild("PART_ResetAllButton");

            if (PART_ResetAllButton == null)
            {
                throw new NullReferenceException("PART_ResetAllButton");
            }

            // The reset button always executes ResetAllFilters, whatever command the template
            // bound to it.
            PART_ResetAllButton.Command = ResetAllFilters;

            PART_HideButton = (ToggleButton)GetTemplateChild("PART_HideButton");

            if (PART_HideButton == null)
            {
                throw new NullReferenceException("PART_HideButton");
            }

            // These two parts are optional; FilterControlFilterVisibilityChanged checks them for
            // null before use.
            PART_FilterFavoritesPopup = (SelectionOverlay)GetTemplateChild("PART_FilterFavoritesPopup");
            PART_FilterSelectionPopup = (SelectionOverlay)GetTemplateChild("PART_FilterSelectionPopup");
        }

        internal DelegateCommand<FilterFavorite> DeleteFavorite
        {
            get { return (DelegateCommand<FilterFavorite>)GetValue(DeleteFavoriteProperty); }
            set { SetValue(DeleteFavoriteProperty, value); }
        }

        internal DelegateCommand OpenFavoriteSelection
        {
            get { return (DelegateCommand)GetValue(OpenFavoriteSelectionProperty); }
            set { SetValue(OpenFavoriteSelectionProperty, value); }
        }

        internal DelegateCommand SaveAsFavorite
        {
            get { return (DelegateCommand)GetValue(SaveAsFavoriteProperty); }
            set { SetValue(SaveAsFavoriteProperty, value); }
        }

        internal FilterFavorite SelectedFavorite
        {
            get { return (FilterFavorite)GetValue(SelectedFavoriteProperty); }
            set { SetValue(SelectedFavoriteProperty, value); }
        }

        /// <summary>
        /// Builds a new list with one entry per child in Filters order, hidden children included,
        /// by asking each filter for its state.
        /// </summary>
        internal IEnumerable<FilterState> GetFilterStates()
        {
            var result = new List<FilterState>();
            foreach (var filter in Filters)
            {
                result.Add(filter.GetState());
            }
            return result;
        }

        /// <summary>
        /// A null collection is ignored. SelectedFavorite is read before the swap and written back
        /// afterwards, so it keeps its value. Writing it back runs the SelectedFavorite callback
        /// only if the value changed in between, and while the flag is off any filter changes this
        /// causes cannot clear the selection.
        /// </summary>
        internal void SetFavorites(ObservableCollection<FilterFavorite> filterFavorites)
        {
            if (filterFavorites != null)
            {
                isSelectedFavoritePropertyChangingAllowed = false;

                var tempSelectedFavorite = SelectedFavorite;
                Favorites = filterFavorites;
                OpenFavoriteSelection.RaiseCanExecuteChanged();

                SelectedFavorite = tempSelectedFavorite;

                isSelectedFavoritePropertyChangingAllowed = true;
            }
        }

        /// <summary>
        /// Each state is matched to a child by Id; states without a matching child are skipped and
        /// children without a state keep their current values. The whole loop runs in one deferral,
        /// so the view filter is rebuilt at most once, when the deferral is disposed.
        /// </summary>
        internal void SetFilterStates(IEnumerable<FilterState> filterStates)
        {
            if (filterStates != null)
            {
                using (DeferFilterApply())
                {
                    foreach (var filterState in filterStates)
                    {
                        var filter = Filters.FirstOrDefault(item => item.Id == filterState.FilterId);
                        if (filter != null)
                        {
                            filter.SetState(filterState);
                        }
                    }
                }
            }
        }

        #region Private properties

        private SelectionOverlay PART_FilterFavoritesPopup { get; set; }

        private SelectionOverlay PART_FilterSelectionPopup { get; set; }

        private ToggleButton PART_HideButton { get; set; }

        private Button PART_ResetAllButton { get; set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Walks the filters in order and counts Visible ones until maxVisibleFilters is reached.
        /// Each later Visible filter is collapsed, reset and given a null value. For example, with
        /// a cap of 2 and filters A Visible, B Collapsed, C Visible and D Visible, A and C are kept
        /// and D is collapsed. A cap of 0 or less collapses every Visible filter.
        /// </summary>
        private static void CollapseObsoleteFilters(IEnumerable<FilterControlFilter> filters, int maxVisibleFilters)
        {
            var itemCount = 0;
            foreach (var filter in filters)
            {
                if (itemCount < maxVisibleFilters)
                {
                    if (filter.Visibility == Visibility.Visible)
                    {
                        itemCount++;
                    }
                }
                else
                {
                    if (filter.Visibility == Visibility.Visible)
                    {
                        filter.Visibility = Visibility.Collapsed;
                        filter.ResetFilter();
                        filter.SetFilterValue(null);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the header ending in exactly one count suffix. For example, header "SELECT FILTERS
        /// (2/8)" with old value "(2/8)" and new value "(3/8)" loses " (2/8)" and becomes "SELECT
        /// FILTERS (3/8)". If the header no longer ends with the old suffix, the new suffix is
        /// appended to the whole header. Nothing happens while either value is null.
        /// </summary>
        private static void FilterSelectionCountDisplayPropertyChangedCallback(
                    DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var filterControl = dependencyObject as FilterControl;
            if (filterControl != null)
            {
                var filterSelectionCountDisplay = filterControl.GetValue(FilterSelectionCountDisplayProperty);
                var filterSelectionHeader = filterControl.GetValue(FilterSelectionHeaderProperty);
                if (filterSelectionCountDisplay != null && filterSelectionHeader != null)
                {
                    // On the first change there is no old suffix to strip, so the count is simply
                    // appended.
                    if (dependencyPropertyChangedEventArgs.OldValue != null)
                    {
                        var oldCountConverted = " " + dependencyPropertyChangedEventArgs.OldValue;
                        var filterSelectionText = filterSelectionHeader.ToString();
                        if (filterSelectionText.EndsWith(oldCountConverted, StringComparison.Ordinal))
                        {
                            filterSelectionText = filterSelectionText.Substring(0, filterSelectionText.Length - oldCountConverted.Length);
                        }
                        filterControl.FilterSelectionHeader = filterSelectionText + " " + filterSelectionCountDisplay;
                    }
                    else
                    {
                        filterControl.FilterSelectionHeader = filterSelectionHeader + " "
                                                              + filterSelectionCountDisplay;
                    }
                }
            }
        }

        /// <summary>
        /// Detaching the old collection before attaching the new one leaves each handler subscribed
        /// once. A null new value leaves the control with no filters attached.
        /// </summary>
        private static void FiltersPropertyChangedCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var filterControl = dependencyObject as FilterControl;
            if (filterControl != null)
            {
                var oldCollection = dependencyPropertyChangedEventArgs.OldValue as ObservableCollection<FilterControlFilter>;
                if (oldCollection != null)
                {
                    filterControl.ClearOldItems(oldCollection);
                    oldCollection.CollectionChanged -= filterControl.Filters_CollectionChanged;
                }

                var newCollection = dependencyPropertyChangedEventArgs.NewValue as ObservableCollection<FilterControlFilter>;
                if (newCollection != null)
                {
                    filterControl.PrepareNewItems(newCollection);
                    newCollection.CollectionChanged += filterControl.Filters_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// The re-evaluation is queued on the application dispatcher at SystemIdle priority, so it
        /// runs after pending work; with Favorites empty, CanExecute then reports false.
        /// </summary>
        private static void IsFavoriteSelectionPopupOpenPropertyChangedCallback(
                    DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var filterControl = dependencyObject as FilterControl;
            if (filterControl != null
                && filterControl.OpenFavoriteSelection != null &&
                !filterControl.Favorites.Any())
            {
                Application.Current.Dispatcher.BeginInvoke(
                    (Action)( () => filterControl.OpenFavoriteSelection.RaiseCanExecuteChanged() ),
                    DispatcherPriority.SystemIdle);
            }
        }

        /// <summary>
        /// Detaches and re-attaches every filter, which leaves exactly one subscription per event
        /// and hands each filter the new view; PrepareNewItems also re-applies the visibility cap.
        /// The flag stays off until the end, so filter changes during the switch do not clear the
        /// selected favorite.
        /// </summary>
        private static void ItemsSourcePropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var filterControl = dependencyObject as FilterControl;
            if (filterControl != null)
            {
                filterControl.ClearOldItems(filterControl.Filters);
                filterControl.PrepareNewItems(filterControl.Filters);

                filterControl.isSelectedFavoritePropertyChangingAllowed = false;

                var oldCollection = e.OldValue as ICollectionView;
                if (oldCollection != null)
                {
                    oldCollection.CollectionChanged -= filterControl.ItemsSource_CollectionChanged;
                }

                // With a new view, the stored predicates are kept and are applied to it the next
                // time the filter is rebuilt. Without one, they are dropped and the count is
                // zeroed.
                var newCollection = e.NewValue as ICollectionView;
                if (newCollection != null)
                {
                    newCollection.CollectionChanged += filterControl.ItemsSource_CollectionChanged;
                }
                else
                {
                    filterControl.filterPredicates.Clear();
                    SetFilterCount(filterControl, 0);
                    filterControl.ResetAllFilters.RaiseCanExecuteChanged();
                }

                if (filterControl.Filters != null)
                {
                    // Filters are told about the new view a second time, inside one deferral, so
                    // any changes they report lead to a single rebuild.
                    using (filterControl.DeferFilterApply())
                    {
                        foreach (var filter in filterControl.Filters)
                        {
                            filter.OnItemsSourceChanged(filterControl.ItemsSource);
                        }
                    }
                }

                filterControl.isSelectedFavoritePropertyChangingAllowed = true;
            }
        }

        /// <summary>
        /// Both values are ints, and they are compared after a round trip through their text. An
        /// unchanged value returns early. A smaller cap collapses the surplus, while a larger one
        /// only refreshes the count text and does not make collapsed filters visible again. For
        /// example, 8 to 5 collapses every Visible filter after the fifth.
        /// </summary>
        private static void MaxVisibleFiltersChanged(DependencyObject dependencyObject,
                                                     DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var filterControl = dependencyObject as FilterControl;
            int valueOne;
            int valueTwo;
            if (filterControl != null
                && int.TryParse(dependencyPropertyChangedEventArgs.NewValue.ToString(), out valueOne)
                && int.TryParse(Convert.ToString(dependencyPropertyChangedEventArgs.OldValue), out valueTwo))
            {
                if (valueOne == valueTwo)
                {
                    return;
                }
                if (valueOne < valueTwo)
                {
                    FilterControl.CollapseObsoleteFilters(filterControl.Filters, valueOne);
                }

                filterControl.UpdateFilterSelectionProperties();
            }
        }

        /// <summary>
        /// Restoring runs with the flag off, because the resulting FilterChanged events reach
        /// ApplyFilter, which would otherwise clear the selection just made. The popup is closed
        /// after restoring. SaveAsFavorite is re-evaluated on every change, because it is enabled
        /// only while nothing is selected.
        /// </summary>
        private static void SelectedFavoritePropertyChangedCallback(
            DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var filterControl = dependencyObject as FilterControl;
            if (filterControl != null)
            {
                if (!filterControl.isDeletingFavoriteInProgress && filterControl.SelectedFavorite != null)
                {
                    filterControl.isSelectedFavoritePropertyChangingAllowed = false;

                    filterControl.SetFilterStates(filterControl.SelectedFavorite.FilterStates);

                    filterControl.isSelectedFavoritePropertyChangingAllowed = true;

                    filterControl.IsFavoriteSelectionPopupOpen = false;
                }

                filterControl.SaveAsFavorite.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A null sender means the call comes from a deferral being disposed, so there is no
        /// predicate to update and only the rebuild runs. Without a view, nothing happens at all,
        /// not even recording the predicate.
        /// </summary>
        private void ApplyFilter(object sender, FilterChangedEventArgs e)
        {
            if (ItemsSource != null)
            {
                disableItemsSourceChangedEvent = true;

                if (sender != null)
                {
                    this.UpdateFilterPredicates(sender, e);
                }

                if (this.ShouldApplyFilterPredicates())
                {
                    this.ApplyFilterPredicates();

                    SetFilterCount(this, filterPredicates.Count());
                    SetSelectedFavoriteToNull();
                    ResetAllFilters.RaiseCanExecuteChanged();

                    // Anything that was pending has now been applied.
                    applyFilterNeeded = false;
                }

                disableItemsSourceChangedEvent = false;
            }
        }

        /// <summary>
        /// DeferRefresh makes the view refresh once, when the block ends, instead of refreshing as
        /// Filter is assigned.
        /// </summary>
        private void ApplyFilterPredicates()
        {
            using (ItemsSource.DeferRefresh())
            {
                if (filterPredicates.Count > 0)
                {
                    // The lambda reads the live dictionary at each evaluation. For example, with
                    // two predicates where an item fails one, the args are created with forced
                    // filtering true, and the item is hidden unless a handler leaves IsFiltered
                    // false.
                    ItemsSource.Filter =
                        o =>
                        {
                            var isForceFiltered = false;

                            if (filterPredicates.Values.Any(predicate => !predicate(o)))
                            {
                                isForceFiltered = true;
                            }

                            var filterEvenArgs = new ItemsSourceFilteringEventArgs(o, isForceFiltered);

                            ItemsSourceFiltering?.Invoke(this, filterEvenArgs);

                            return !filterEvenArgs.IsFiltered;
                        };
                }
                else
                {
                    // With no active predicates, the filter is removed and ItemsSourceFiltering is
                    // not raised.
                    ItemsSource.Filter = null;
                }
            }
        }

        /// <summary>
        /// Passes null as the view to each filter and unsubscribes all four handlers, so a detached
        /// filter no longer drives this control; null input is ignored.
        /// </summary>
        private void ClearOldItems(IEnumerable<FilterControlFilter> oldItems)
        {
            if (oldItems != null)
            {
                foreach (var oldItem in oldItems)
                {
                    oldItem.OnItemsSourceChanged(null);
                    oldItem.FilterChanged -= ApplyFilter;
                    oldItem.FilterExpanded -= UpdateFiltersExpandedProperty;
                    oldItem.IsVisibleChanged -= FilterControlFilterVisibilityChanged;
                    oldItem.FilterReset -= OnFilterControlFilterReset;
                }
            }
        }

        /// <summary>
        /// Refreshes the count text on every visibility change. The favorite is cleared only while
        /// the filter selection popup is open, since that is where the set of shown filters is
        /// edited.
        /// </summary>
        private void FilterControlFilterVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.UpdateFilterSelectionProperties();
            if (this.PART_FilterSelectionPopup != null && this.PART_FilterSelectionPopup.PART_Popup != null
                && this.PART_FilterSelectionPopup.PART_Popup.IsOpen)
            {
                this.SetSelectedFavoriteToNull();
            }
        }

        /// <summary>
        /// Only Add and Remove actions are handled here; for other actions the filters are neither
        /// attached nor detached.
        /// </summary>
        private void Filters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems != null)
                {
                    this.ClearOldItems(e.OldItems.Cast<FilterControlFilter>());
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null)
                {
                    this.PrepareNewItems(e.NewItems.Cast<FilterControlFilter>());
                }
            }
        }

        /// <summary>
        /// Called when the view's contents change for reasons other than this control's own
        /// filtering. Each filter then receives the view again inside one deferral.
        /// </summary>
        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.Filters != null && !disableItemsSourceChangedEvent)
            {
                using (this.DeferFilterApply())
                {
                    foreach (var filter in this.Filters)
                    {
                        filter.OnItemsSourceChanged(this.ItemsSource);
                    }
                }
            }
        }

        /// <summary>
        /// An existing favorite whose name matches, ignoring case in the current culture, is
        /// overwritten with the current states; for example, "open" replaces "Open". Otherwise a
        /// new favorite is added. Selecting it runs the SelectedFavorite callback, which closes the
        /// popup and disables SaveAsFavorite.
        /// </summary>
        private void OnAddFavorite()
        {
            if (SaveAsFavoriteClick != null)
            {
                var e = new SaveAsFavoriteClickEventArgs(Favorites);
                SaveAsFavoriteClick(this, e);

                var newFavoriteName = e.FavoriteName;

                if (newFavoriteName != null)
                {
                    var favorite = Favorites.FirstOrDefault(
                        item => string.Equals(item.Name, newFavoriteName, StringComparison.CurrentCultureIgnoreCase));
                    if (favorite == null)
                    {
                        favorite = new FilterFavorite(newFavoriteName, this.GetFilterStates());
                        Favorites.Add(favorite);
                        OpenFavoriteSelection.RaiseCanExecuteChanged();
                    }
                    else
                    {
                        favorite.FilterStates = this.GetFilterStates();
                    }

                    SelectedFavorite = favorite;
                }
            }
        }

        /// <summary>
        /// The comparison must happen before the removal. The selection is cleared directly, not
        /// through SetSelectedFavoriteToNull, so the flag does not block it. With a null selection
        /// the callback restores nothing and only re-enables SaveAsFavorite.
        /// </summary>
        private void OnDeleteFavorite(FilterFavorite favorite)
        {
            isDeletingFavoriteInProgress = true;

            var isSelectedFavorite = favorite == SelectedFavorite;

            Favorites.Remove(favorite);

            isDeletingFavoriteInProgress = false;

            if (isSelectedFavorite)
            {
                SelectedFavorite = null;
            }
        }

        /// <summary>
        /// Removes the filter's predicate and rebuilds the view filter at once, without checking
        /// suppressApplyFilter. A filter with no stored predicate changes nothing.
        /// </summary>
        private void OnFilterControlFilterReset(object sender, FilterResetEventArgs e)
        {
            var filter = sender as FilterControlFilter;
            if (filter != null)
            {
                this.disableItemsSourceChangedEvent = true;
                if (this.filterPredicates.ContainsKey(filter))
                {
                    this.filterPredicates.Remove(filter);

                    ApplyFilterPredicates();

                    SetFilterCount(this, filterPredicates.Count);
                    SetSelectedFavoriteToNull();
                    this.ResetAllFilters.RaiseCanExecuteChanged();
                }
                this.disableItemsSourceChangedEvent = false;
            }
        }

        /// <summary>
        /// Resets only the filters that currently hold a predicate. The deferral is created with
        /// defer false, so the changes they report update the dictionary without rebuilding the
        /// view filter. The filter is then removed directly and the dictionary emptied.
        /// </summary>
        private void OnResetAllFilters()
        {
            this.disableItemsSourceChangedEvent = true;
            using (DeferFilterApply(false))
            {
                // The keys are copied first, because handlers may change the dictionary during the
                // loop, and modifying a Dictionary while enumerating it throws.
                var filterControlFilters = this.filterPredicates.Keys.ToList();
                foreach (FilterControlFilter filter in filterControlFilters)
                {
                    filter.ResetFilter();
                }
            }

            if (ItemsSource != null)
            {
                ItemsSource.Filter = null;
            }
            this.filterPredicates.Clear();

            FilterControl.SetFilterCount(this, 0);
            this.SetSelectedFavoriteToNull();
            this.ResetAllFilters.RaiseCanExecuteChanged();
            this.disableItemsSourceChangedEvent = false;
        }

        /// <summary>
        /// Hands each new filter the current view and subscribes its handlers. It then counts the
        /// Visible filters up to and including this one. For example, with a cap of 8 and 8 Visible
        /// filters before it, a Visible new item makes 9, which is over the cap, so it is
        /// collapsed.
        /// </summary>
        private void PrepareNewItems(IEnumerable<FilterControlFilter> newItems)
        {
            if (newItems != null)
            {
                foreach (var newItem in newItems)
                {
                    newItem.OnItemsSourceChanged(this.ItemsSource);
                    newItem.FilterChanged += this.ApplyFilter;
                    newItem.FilterExpanded += this.UpdateFiltersExpandedProperty;
                    newItem.FilterReset += OnFilterControlFilterReset;
                    newItem.IsVisibleChanged += this.FilterControlFilterVisibilityChanged;

                    var visibleFilters = Filters.Take(Filters.IndexOf(newItem) + 1).Count(filter => filter.Visibility == Visibility.Visible);
                    if (visibleFilters > MaxVisibleFilters)
                    {
                        newItem.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// The single path through which filter activity clears the selected favorite; it is
        /// skipped while a favorite is being restored or the source or favorites are being swapped.
        /// </summary>
        private void SetSelectedFavoriteToNull()
        {
            if (isSelectedFavoritePropertyChangingAllowed)
            {
                this.SelectedFavorite = null;
            }
        }

        /// <summary>
        /// Has a side effect: a refused rebuild is recorded in applyFilterNeeded for the deferral's
        /// Dispose.
        /// </summary>
        private bool ShouldApplyFilterPredicates()
        {
            if (suppressApplyFilter)
            {
                applyFilterNeeded = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// A filter whose FilterValue is null counts as inactive, so its entry is removed or never
        /// added. Otherwise its predicate from the event args is stored or replaced under the
        /// sender. A sender that is not a FilterControlFilter throws.
        /// </summary>
        private void UpdateFilterPredicates(object sender, FilterChangedEventArgs e)
        {
            var filter = sender as FilterControlFilter;

            if (filter == null)
            {
                throw new ArgumentException("sender is not of type FilterControlFilter");
            }

            if (filterPredicates.ContainsKey(sender))
            {
                if (filter.FilterValue == null)
                {
                    filterPredicates.Remove(sender);
                }
                else
                {
                    filterPredicates[sender] = e.FilterPredicate;
                }
            }
            else
            {
                if (filter.FilterValue != null)
                {
                    filterPredicates.Add(sender, e.FilterPredicate);
                }
            }
        }

        /// <summary>
        /// The maximum is the smaller of the child count and MaxVisibleFilters. For example, with
        /// 12 children, a cap of 8 and 5 Visible, the text is "(5/8)" and selection stays enabled.
        /// With 3 children all Visible, the text is "(3/3)" and selection is disabled.
        /// </summary>
        private void UpdateFilterSelectionProperties()
        {
            var maxFilterCount = this.Filters.Count;
            if (Filters.Count() > MaxVisibleFilters)
            {
                maxFilterCount = MaxVisibleFilters;
            }

            VisibleFilters = Filters.Count(item => item.Visibility == Visibility.Visible);
            FilterSelectionCountDisplay = "(" + VisibleFilters + "/" + maxFilterCount + ")";
            IsFilterSelectionEnabled = Filters.Count(item => item.Visibility == Visibility.Visible) < maxFilterCount;
        }

        /// <summary>
        /// Expanding one filter collapses every other one, so at most one stays expanded, and
        /// clears the selected favorite.
        /// </summary>
        private void UpdateFiltersExpandedProperty(FilterControlFilter obj)
        {
            foreach (var filterControlFilter in Filters.Where(filter => filter != obj))
            {
                filterControlFilter.IsExpanded = false;
            }
            this.SetSelectedFavoriteToNull();
        }
        #endregion

        /// <summary>
        /// Scope object behind DeferFilterApply; the suppression starts in its constructor and ends
        /// in Dispose.
        /// </summary>
        private class DeferFilterUpdateDisposable : IDisposable
        {
            private readonly bool defer;

            private readonly FilterControl parent;

            public DeferFilterUpdateDisposable(FilterControl parent, bool defer)
            {
                this.parent = parent;
                this.defer = defer;

                parent.suppressApplyFilter = true;
            }

            public void Dispose()
            {
                // The flag is cleared before ApplyFilter runs, because otherwise
                // ShouldApplyFilterPredicates would refuse again and only mark the rebuild as
                // needed once more.
                parent.suppressApplyFilter = false;

                if (defer && parent.applyFilterNeeded)
                {
                    parent.ApplyFilter(null, null);
                    // Cleared here as well, because ApplyFilter leaves the flag untouched when
                    // there is no view.
                    parent.applyFilterNeeded = false;
                }
            }
        }
    }
}

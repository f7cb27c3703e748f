/*
 * Turns a ComboBox into a check-box list. Ticking an item writes through a two-way binding to one
 * of the item's properties and adds the item to SelectedItems. SetCheckboxesStatus then disables
 * boxes to keep the minimum and maximum counts. The attached properties can be set on any element
 * or DataGrid: they create one overlay in the nearest ancestor Panel, copy each value onto it by
 * reflection, and hook a named event that places and opens it. For a DataGrid that event is hooked
 * on each column header and the list holds the grid's columns, so ticks show, hide or swap
 * columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using Ixtera.GARVEREN.Behaviors;
using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Converter;
using Ixtera.GARVEREN.Extensions.Wpf;
using Interaction = System.Windows.Interactivity.Interaction;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// A combobox which allows multi selection
    /// </summary>
    [TemplatePart(Name = PART_EditableTextBoxName, Type = typeof (TextBox))]
    [TemplatePart(Name = PART_PopupName, Type = typeof (Popup))]
    [TemplatePart(Name = PART_HeaderPanelName, Type = typeof (Panel))]
    public class SelectionOverlay : ComboBox
    {
        #region Constructors

        /// <summary>
        /// Points the default style key at this type, so the theme style for SelectionOverlay
        /// replaces the inherited ComboBox look. That style must supply the PART_ elements that
        /// OnApplyTemplate requires.
        /// </summary>
        static SelectionOverlay()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (SelectionOverlay),
                                                     new FrameworkPropertyMetadata(typeof (SelectionOverlay)));
        }

        #endregion

        #region Fields

        private const double marginTop = 60.0;

        private const double marginBottom = 140.0;

        /// <summary>
        /// Names of the template parts fetched in OnApplyTemplate. The header panel and the
        /// editable text box also feed the popup height in ComputePopupHeight.
        /// </summary>
        private const string PART_HeaderPanelName = "PART_HeaderPanel";

        private const string PART_PopupName = "PART_Popup";

        private const string PART_EditableTextBoxName = "PART_EditableTextBox";

        //Style Keys
        private const string defaultCloseButtonStyleResourceKey = "GARVEREN_Dialog_Button_Header";

        /// <summary>
        /// Resource keys looked up once in OnApplyTemplate. SetDefaultStyle uses them only when the
        /// matching style property has no value yet, so styles set by the user win.
        /// </summary>
        private const string defaultHeaderTextBlockStyleResourceKey = "GARVEREN_TextBlock";

        private const string defaultCheckBoxStyleResourceKey = "GARVEREN_ListBox_CheckItem";

        /// <summary>
        /// AlwaysUseMaxHeightProperty
        /// </summary>
        public static readonly DependencyProperty AlwaysUseMaxHeightProperty =
            DependencyProperty.Register("AlwaysUseMaxHeight", typeof (bool),
                                        typeof (SelectionOverlay),
                                        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Read by SetDefaultColor, which, unlike the style defaults, assigns PopupBackground
        /// whenever the resource exists. A Color value is never null, so it is never treated as
        /// already set.
        /// </summary>
        private const string defaultPopupBGColorResourceKey = "GARVEREN_BG_S03";

        /// <summary>
        /// CloseButtonStyle
        /// </summary>
        public static readonly DependencyProperty CloseButtonStyleProperty =
            DependencyProperty.Register("CloseButtonStyle", typeof (Style), typeof (SelectionOverlay),
                                        new PropertyMetadata(null));

        /// <summary>
        /// CloseOverlayCommandProperty
        /// </summary>
        public static readonly DependencyProperty CloseOverlayCommandProperty =
            DependencyProperty.Register("CloseOverlayCommand", typeof (ICommand), typeof (SelectionOverlay),
                                        new PropertyMetadata(null));


        /// <summary>
        /// ItemTypeProperty
        /// </summary>
        public static readonly DependencyProperty ItemTypeProperty = DependencyProperty.Register("ItemType",
                                                                                                 typeof (Type),
                                                                                                 typeof (SelectionOverlay),
                                                                                                 new PropertyMetadata(
                                                                                                     null));

        /// <summary>
        /// PopupHeightProperty
        /// </summary>
        public static readonly DependencyProperty PopupHeightProperty = DependencyProperty.Register("PopupHeight",
                                                                                                    typeof (double),
                                                                                                    typeof (
                                                                                                        SelectionOverlay),
                                                                                                    new
                                                                                                        FrameworkPropertyMetadata
                                                                                                        (double.NaN));

        /// <summary>
        /// Bound in OnApplyTemplate to the nearest ancestor Window and passed on as the Owner of
        /// the popup positioning behaviour. It stays null until the template is applied.
        /// </summary>
        internal static readonly DependencyProperty ParentWindowProperty = DependencyProperty.Register("ParentWindow",
                                                                                                       typeof (Window),
                                                                                                       typeof (
                                                                                                           SelectionOverlay)
                                                                                                       , new
                                                                                                             PropertyMetadata
                                                                                                             (null));

        /// <summary>
        /// Every change runs OnSearchTextChanged, which swaps the filter on the item view and
        /// toggles the no-result visibility.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof (string), typeof (SelectionOverlay),
                                        new PropertyMetadata(null, OnSearchTextChanged));


        /// <summary>
        /// Style for the CheckBox containers created when neither ItemContainerStyle nor ItemType
        /// is set. OnApplyTemplate fills it from a resource if it is still empty.
        /// </summary>
        private static readonly DependencyProperty CheckBoxStyleProperty = DependencyProperty.Register(
            "CheckBoxStyle",
            typeof (Style),
            typeof (SelectionOverlay),
            new
                FrameworkPropertyMetadata(null));

        /// <summary>
        /// AutoCloseDelayProperty
        /// </summary>
        public static readonly DependencyProperty AutoCloseDelayProperty = DependencyProperty.Register("AutoCloseDelay",
                                                                                                       typeof (double),
                                                                                                       typeof (SelectionOverlay),
                                                                                                       new PropertyMetadata(
                                                                                                           30.0d));

        /// <summary>
        /// HeaderTextBlockStyle
        /// </summary>
        public static readonly DependencyProperty HeaderTextBlockStyleProperty =
            DependencyProperty.Register("HeaderTextBlockStyle", typeof (Style), typeof (SelectionOverlay),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// MaxNoOfSelectedItemsProperty
        /// </summary>
        public static readonly DependencyProperty MaxNoOfSelectedItemsProperty =
            DependencyProperty.Register("MaxNoOfSelectedItems", typeof (int?), typeof (SelectionOverlay),
                                        new PropertyMetadata(null));

        /// <summary>
        /// PlacementTargetBackgroundIfDropDownIsOpenProperty
        /// </summary>
        public static readonly DependencyProperty PlacementTargetBackgroundIfDropDownIsOpenProperty =
            DependencyProperty.Register("PlacementTargetBackgroundIfDropDownIsOpen", typeof (Brush),
                                        typeof (SelectionOverlay),
                                        new
                                            FrameworkPropertyMetadata
                                            (null,
                                             FrameworkPropertyMetadataOptions.AffectsRender));


        /// <summary>
        /// PlacementTargetForegroundIfDropDownIsOpenProperty
        /// </summary>
        public static readonly DependencyProperty PlacementTargetForegroundIfDropDownIsOpenProperty =
            DependencyProperty.Register("PlacementTargetForegroundIfDropDownIsOpen", typeof (Brush),
                                        typeof (SelectionOverlay),
                                        new
                                            FrameworkPropertyMetadata
                                            (null,
                                             FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// PlacementTargetProperty
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register(
            "PlacementTarget",
            typeof (FrameworkElement),
            typeof (SelectionOverlay),
            new
                FrameworkPropertyMetadata(null));

        /// <summary>
        /// PopupBackgroundProperty
        /// </summary>
        public static readonly DependencyProperty PopupBackgroundProperty =
            DependencyProperty.Register("PopupBackground", typeof (Color), typeof (SelectionOverlay),
                                        new FrameworkPropertyMetadata(Colors.Transparent,
                                                                      FrameworkPropertyMetadataOptions
                                                                          .AffectsRender));

        /// <summary>
        /// PopupStyleProperty
        /// </summary>
        public static readonly DependencyProperty PopupStyleProperty = DependencyProperty.Register("PopupStyle",
                                                                                                   typeof (Style),
                                                                                                   typeof (
                                                                                                       SelectionOverlay),
                                                                                                   new
                                                                                                       FrameworkPropertyMetadata
                                                                                                       (null,
                                                                                                        FrameworkPropertyMetadataOptions
                                                                                                            .
                                                                                                            AffectsRender));

        /// <summary>
        /// SelectedItemsProperty
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty =
            DependencyProperty.Register("SelectedItems", typeof (IList), typeof (SelectionOverlay),
                                        new PropertyMetadata(new ObservableCollection<object>()));

        /// <summary>
        /// StaysOpenProperty
        /// </summary>
        public static readonly DependencyProperty StaysOpenProperty = Popup.StaysOpenProperty.AddOwner(
            typeof (SelectionOverlay),
            new
                FrameworkPropertyMetadata(true,
                                          FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                          OnStaysOpenPropertyChangedCallback));

        /// <summary>
        /// IsDropDownOpenProperty
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            ComboBox.IsDropDownOpenProperty.AddOwner(typeof (SelectionOverlay),
                                                     new FrameworkPropertyMetadata(false,
                                                                                   OnIsDropDownOpenPropertyChangedCallback));

        /// <summary>
        /// Lower bound on ticked items. The default 0 switches the minimum check in
        /// SetCheckboxesStatus off. Overlays created for other elements start at 1, so the last
        /// ticked entry is locked and cannot be unticked.
        /// </summary>
        public static readonly DependencyProperty MinNoOfSelectedItemsProperty = DependencyProperty.Register(
            "MinNoOfSelectedItems",
            typeof (int),
            typeof (
                SelectionOverlay),
            new
                PropertyMetadata
                (0, OnDependencyPropertyChanged));

        #endregion

        #region Attached Properties

        /// <summary>
        /// NoSearchResultFoundTextVisibilityProperty
        /// </summary>
        public static readonly DependencyProperty NoSearchResultFoundTextVisibilityProperty =
            DependencyProperty.Register("NoSearchResultFoundTextVisibility",
                                        typeof (Visibility),
                                        typeof (SelectionOverlay),
                                        new FrameworkPropertyMetadata(Visibility.Collapsed,
                                                                      OnDependencyPropertyChanged));

        /// <summary>
        /// CloseButtonVisibilityProperty
        /// </summary>
        public static readonly DependencyProperty CloseButtonVisibilityProperty =
            DependencyProperty.RegisterAttached("CloseButtonVisibility", typeof (Visibility),
                                                typeof (SelectionOverlay),
                                                new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// The properties from here on are registered as attached, so they can be set on any
        /// element. When the target is not an overlay, OnPropertyChangedReturnSelectionOverlay
        /// creates or reuses that element's overlay and copies the value onto the overlay's
        /// same-named CLR property.
        /// </summary>
        public static readonly DependencyProperty SearchTextWatermarkProperty =
            DependencyProperty.RegisterAttached("SearchTextWatermark", typeof (string), typeof (SelectionOverlay),
                                                new FrameworkPropertyMetadata(string.Empty, OnDependencyPropertyChanged));

        /// <summary>
        /// Paired with NoSearchResultFoundTextVisibility. OnSearchTextChanged makes that visibility
        /// Visible only when a non-blank search leaves the view with no items.
        /// </summary>
        public static readonly DependencyProperty NoSearchResultFoundTextProperty =
            DependencyProperty.RegisterAttached("NoSearchResultFoundText", typeof (string), typeof (SelectionOverlay),
                                                new FrameworkPropertyMetadata(string.Empty,
                                                                              OnDependencyPropertyChanged));

        /// <summary>
        /// A Visible value makes ComputePopupHeight add the search box height, and makes opening
        /// the drop-down reapply the stored SearchText. Any other value skips both.
        /// </summary>
        public static readonly DependencyProperty SearchTextBoxVisibilityProperty =
            DependencyProperty.RegisterAttached("SearchTextBoxVisibility", typeof (Visibility),
                                                typeof (SelectionOverlay), new PropertyMetadata(Visibility.Visible,
                                                                                                OnDependencyPropertyChanged));

        /// <summary>
        /// On an owner element this text is read each time its event opens the overlay, and copied
        /// upper-cased into the overlay's HeaderText. In DataGrid column-swap mode the clicked
        /// header's text is appended.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.RegisterAttached("HeaderText", typeof (string), typeof (SelectionOverlay),
                                                new PropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// Property path used three ways: it is bound as each container's Content, it is the sort
        /// key for the DisplayProperty order, and through that Content it is what the search filter
        /// matches. Changing it rebinds Content on every generated container.
        /// </summary>
        public static readonly DependencyProperty DisplayPropertyProperty =
            DependencyProperty.RegisterAttached("DisplayProperty", typeof (string), typeof (SelectionOverlay),
                                                new PropertyMetadata(null,
                                                                     OnDependencyPropertyChanged));

        /// <summary>
        /// Property path bound two-way to each container's IsChecked, so ticking writes straight
        /// back into the item. Overlays created for other elements use Visibility with a converter,
        /// so a tick writes a converted value into the column's Visibility. A null or empty path
        /// leaves IsChecked unbound.
        /// </summary>
        public static readonly DependencyProperty ItemIsCheckedPropertyProperty = DependencyProperty.RegisterAttached(
            "ItemIsCheckedProperty", typeof (string), typeof (SelectionOverlay),
            new
                FrameworkPropertyMetadata(null,
                                          OnDependencyPropertyChanged));

        /// <summary>
        /// When true, ticked boxes are disabled, so the user can add entries but not untick them;
        /// in column-swap mode they are unticked in code instead. On an owner element it also
        /// forces the overlay's StaysOpen to false.
        /// </summary>
        public static readonly DependencyProperty DisableSelectedItemsProperty =
            DependencyProperty.RegisterAttached("DisableSelectedItems", typeof (bool), typeof (SelectionOverlay),
                                                new
                                                    FrameworkPropertyMetadata(false,
                                                                              OnDisableSelectedItemsPropertyChangedCallback));

        /// <summary>
        /// Converter applied to the IsChecked binding built from ItemIsCheckedProperty. A change
        /// rebinds IsChecked on every generated container, but only when both the path and the
        /// converter are non-null.
        /// </summary>
        public static readonly DependencyProperty ItemIsCheckedPropertyConverterProperty =
            DependencyProperty.RegisterAttached("ItemIsCheckedPropertyConverter", typeof (IValueConverter),
                                                typeof (SelectionOverlay), new FrameworkPropertyMetadata(null,
                                                                                                         OnDependencyPropertyChanged));

        /// <summary>
        /// Inside this class this field hides ItemsControl.ItemsSourceProperty. Callbacks that
        /// compare against ItemsSourceProperty see only this attached property, while assignments
        /// to ItemsSource set the inherited ItemsControl property, usually to the wrapping
        /// collection view.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.RegisterAttached("ItemsSource", typeof (IEnumerable), typeof (SelectionOverlay),
                                                new PropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>
        /// Name of a public CLR event on the owner element that opens the overlay. Each change
        /// hooks the new name through OnOpeningOverlayEventNameChanged. The field is private, so
        /// the static accessors are the way to set it on other elements.
        /// </summary>
        private static readonly DependencyProperty OpeningOverlayEventNameProperty =
            DependencyProperty.RegisterAttached("OpeningOverlayEventName", typeof (string), typeof (SelectionOverlay),
                                                new
                                                    FrameworkPropertyMetadata(string.Empty,
                                                                              OnOpeningOverlayEventNameChanged));

        /// <summary>
        /// Nullable display order; null leaves the view as it is. Any change clears the existing
        /// sort descriptions before the new order is applied.
        /// </summary>
        private static readonly DependencyProperty ItemsDisplayOrderProperty =
            DependencyProperty.RegisterAttached("ItemsDisplayOrder", typeof (ItemsDisplayOrderType?), typeof (SelectionOverlay),
                                                new
                                                    FrameworkPropertyMetadata(null,
                                                                              OnDependencyPropertyChanged));

        /// <summary>
        /// True while a container is being prepared. Binding IsChecked there fires Checked or
        /// Unchecked at once; this flag still lets those events record the selection, but stops
        /// them from closing the drop-down, replacing a column or raising SelectionChanged.
        /// </summary>
        private bool isInitializing;

        /// <summary>
        /// The raw source from the last attached ItemsSource change, set only in
        /// OnItemsSourceChanged. It is kept to count items for the popup height.
        /// </summary>
        private IEnumerable itemsSourceCollection;

        /// <summary>
        /// The collection view actually used as ItemsSource. Search filters and sort descriptions
        /// are applied to it. It is null until a source is assigned.
        /// </summary>
        private ICollectionView itemsSourceCollectionView;

        private TextBox PART_EditableTextBox;

        private Panel PART_HeaderPanel;

        /// <summary>
        /// PART_Popup
        /// </summary>
        public Popup PART_Popup { get; private set; }

        /// <summary>
        /// Brushes the placement target had before opening, saved by SetPlacementTargetColors and
        /// restored by ResetPlacementTargetColors. Null means nothing is saved.
        /// </summary>
        private Brush placementTargetBackground;

        private Brush placementTargetForeground;

        /// <summary>
        /// Containers that are currently ticked, with the unticked ones in the next list, all with
        /// Checked and Unchecked handlers attached. Preparation and the add and remove paths keep
        /// the lists in step with the boxes. SetCheckboxesStatus uses them to pick which boxes to
        /// disable, and DetachFromContainers unhooks and empties both.
        /// </summary>
        private ObservableCollection<DependencyObject> selectedContainers;

        private ObservableCollection<DependencyObject> unselectedContainers;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// SelectionChanged
        /// </summary>
        public new event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// AutoCloseDelay
        /// </summary>
        public double AutoCloseDelay
        {
            get { return (double) GetValue(AutoCloseDelayProperty); }
            set { SetValue(AutoCloseDelayProperty, value); }
        }

        /// <summary>
        /// CloseButtonStyle
        /// </summary>
        public Style CloseButtonStyle
        {
            get { return (Style) GetValue(CloseButtonStyleProperty); }
            set { SetValue(CloseButtonStyleProperty, value); }
        }

        /// <summary>
        /// CloseButtonVisibility
        /// </summary>
        public Visibility CloseButtonVisibility
        {
            get { return (Visibility) GetValue(CloseButtonVisibilityProperty); }
            set { SetValue(CloseButtonVisibilityProperty, value); }
        }

        public string CloseButtonToolTip
        {
            get { return (string)GetValue(CloseButtonToolTipProperty); }
            set { SetValue(CloseButtonToolTipProperty, value); }
        }

        public static readonly DependencyProperty CloseButtonToolTipProperty =
            DependencyProperty.Register("CloseButtonToolTip", typeof(string), typeof(SelectionOverlay), new PropertyMetadata(null));

        /// <summary>
        /// CloseOverlayCommand
        /// </summary>
        public ICommand CloseOverlayCommand
        {
            get { return (ICommand) GetValue(CloseOverlayCommandProperty); }
            // Set only in OnApplyTemplate, so the close command is null until the template has
            // been applied.
            private set { SetValue(CloseOverlayCommandProperty, value); }
        }

        /// <summary>
        /// DisableSelectedItems
        /// </summary>
        public bool DisableSelectedItems
        {
            get { return (bool) GetValue(DisableSelectedItemsProperty); }
            set { SetValue(DisableSelectedItemsProperty, value); }
        }

        /// <summary>
        /// DisplayProperty
        /// </summary>
        public string DisplayProperty
        {
            get { return (string) GetValue(DisplayPropertyProperty); }
            set { SetValue(DisplayPropertyProperty, value); }
        }

        /// <summary>
        /// HeaderText
        /// </summary>
        public string HeaderText
        {
            get { return (string) GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// HeaderTextBlockStyle
        /// </summary>
        public Style HeaderTextBlockStyle
        {
            get { return (Style) GetValue(HeaderTextBlockStyleProperty); }
            set { SetValue(HeaderTextBlockStyleProperty, value); }
        }

        /// <summary>
        /// ItemIsCheckedProperty
        /// </summary>
        public string ItemIsCheckedProperty
        {
            get { return (string) GetValue(ItemIsCheckedPropertyProperty); }
            set { SetValue(ItemIsCheckedPropertyProperty, value); }
        }

        /// <summary>
        /// ItemIsCheckedPropertyConverter
        /// </summary>
        public IValueConverter ItemIsCheckedPropertyConverter
        {
            get { return (IValueConverter) GetValue(ItemIsCheckedPropertyConverterProperty); }
            set { SetValue(ItemIsCheckedPropertyConverterProperty, value); }
        }

        /// <summary>
        /// ItemsDisplayOrder
        /// </summary>
        public ItemsDisplayOrderType? ItemsDisplayOrder
        {
            get { return (ItemsDisplayOrderType?) GetValue(ItemsDisplayOrderProperty); }
            set { SetValue(ItemsDisplayOrderProperty, value); }
        }

        /// <summary>
        /// ItemType
        /// </summary>
        public Type ItemType
        {
            get { return (Type) GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }

        /// <summary>
        /// MaxNoOfSelectedItems
        /// </summary>
        public int? MaxNoOfSelectedItems
        {
            get { return (int?) GetValue(MaxNoOfSelectedItemsProperty); }
            set { SetValue(MaxNoOfSelectedItemsProperty, value); }
        }

        /// <summary>
        /// MinNoOfSelectedItems
        /// </summary>
        public int MinNoOfSelectedItems
        {
            get { return (int) GetValue(MinNoOfSelectedItemsProperty); }
            set { SetValue(MinNoOfSelectedItemsProperty, value); }
        }

        /// <summary>
        /// NoSearchResultFoundText
        /// </summary>
        public string NoSearchResultFoundText
        {
            get { return (string) GetValue(NoSearchResultFoundTextProperty); }
            set { SetValue(NoSearchResultFoundTextProperty, value); }
        }

        /// <summary>
        /// NoSearchResultFoundTextVisibility
        /// </summary>
        public Visibility NoSearchResultFoundTextVisibility
        {
            get { return (Visibility) GetValue(NoSearchResultFoundTextVisibilityProperty); }
            set { SetValue(NoSearchResultFoundTextVisibilityProperty, value); }
        }

        /// <summary>
        /// OpeningOverlayEventName
        /// </summary>
        public string OpeningOverlayEventName
        {
            get { return (string) GetValue(OpeningOverlayEventNameProperty); }
            set { SetValue(OpeningOverlayEventNameProperty, value); }
        }

        /// <summary>
        /// PlacementTarget
        /// </summary>
        public FrameworkElement PlacementTarget
        {
            get { return (FrameworkElement) GetValue(PlacementTargetProperty); }
            set { SetValue(PlacementTargetProperty, value); }
        }

        /// <summary>
        /// PlacementTargetBackgroundIfDropDownIsOpen
        /// </summary>
        public Brush PlacementTargetBackgroundIfDropDownIsOpen
        {
            get { return (Brush) GetValue(PlacementTargetBackgroundIfDropDownIsOpenProperty); }
            set { SetValue(PlacementTargetBackgroundIfDropDownIsOpenProperty, value); }
        }

        /// <summary>
        /// PlacementTargetForegroundIfDropDownIsOpen
        /// </summary>
        public Brush PlacementTargetForegroundIfDropDownIsOpen
        {
            get { return (Brush) GetValue(PlacementTargetForegroundIfDropDownIsOpenProperty); }
            set { SetValue(PlacementTargetForegroundIfDropDownIsOpenProperty, value); }
        }

        /// <summary>
        /// PopupBackground
        /// </summary>
        public Color PopupBackground
        {
            get { return (Color) GetValue(PopupBackgroundProperty); }
            set { SetValue(PopupBackgroundProperty, value); }
        }

        /// <summary>
        /// PopupHeight
        /// </summary>
        public double PopupHeight
        {
            get { return (double) GetValue(PopupHeightProperty); }
            set { SetValue(PopupHeightProperty, value); }
        }

        /// <summary>
        /// PopupStyle
        /// </summary>
        public Style PopupStyle
        {
            get { return (Style) GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        /// <summary>
        /// SearchText
        /// </summary>
        public string SearchText
        {
            get { return (string) GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }

        /// <summary>
        /// SearchTextBoxVisibility
        /// </summary>
        public Visibility SearchTextBoxVisibility
        {
            get { return (Visibility) GetValue(SearchTextBoxVisibilityProperty); }
            set { SetValue(SearchTextBoxVisibilityProperty, value); }
        }

        /// <summary>
        /// SearchTextWatermark
        /// </summary>
        public string SearchTextWatermark
        {
            get { return (string) GetValue(SearchTextWatermarkProperty); }
            set { SetValue(SearchTextWatermarkProperty, value); }
        }

        /// <summary>
        /// SelectedItems
        /// </summary>
        public IList SelectedItems
        {
            get { return (IList) GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// Records which sort the last event-driven opening applied. It is true for the
        /// DisplayProperty sort of DataGrid column-swap mode, false for the DisplayIndex or
        /// unsorted cases, and null before any such opening.
        /// </summary>
        public bool? SortDescriptionSet { get; private set; }

        /// <summary>
        /// StaysOpen
        /// </summary>
        public bool StaysOpen
        {
            get { return (bool) GetValue(StaysOpenProperty); }
            set { SetValue(StaysOpenProperty, value); }
        }

        /// <summary>
        /// CheckBoxStyle
        /// </summary>
        private Style CheckBoxStyle
        {
            get { return (Style) GetValue(CheckBoxStyleProperty); }
            set { SetValue(CheckBoxStyleProperty, value); }
        }

        /// <summary>
        /// ItemSourceCollectionCount
        /// </summary>
        private int ItemSourceCollectionCount
        {
            // IList is tested before ICollection, although every IList is also an ICollection.
            // Anything else, including a bare IEnumerable or an unset source, counts as 0, and
            // ComputePopupHeight then falls back to Items.Count.
            get
            {
                if (itemsSourceCollection is IList)
                {
                    return ((IList) itemsSourceCollection).Count;
                }
                if (itemsSourceCollection is ICollection)
                {
                    return ((ICollection) itemsSourceCollection).Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// ParentWindow
        /// </summary>
        internal Window ParentWindow
        {
            get { return (Window) GetValue(ParentWindowProperty); }
            set { SetValue(ParentWindowProperty, value); }
        }

        /// <summary>
        /// AssociatedElement
        /// </summary>
        private FrameworkElement AssociatedElement { get; set; }

        /// <summary>
        /// SortDisplayIndex
        /// </summary>
        private SortDescription SortDisplayIndex
        {
            // Sorts by a property named DisplayIndex, which a DataGridColumn exposes as its
            // position in the grid, so the list mirrors the current column order.
            get { return new SortDescription("DisplayIndex", ListSortDirection.Ascending); }
        }

        /// <summary>
        /// SortDisplayProperty
        /// </summary>
        private SortDescription SortDisplayProperty
        {
            // Built anew on each read from the current DisplayProperty, so the sort follows later
            // changes to that path.
            get { return new SortDescription(DisplayProperty, ListSortDirection.Ascending); }
        }

        /// <summary>
        /// Static accessors for the attached forms. Setting one on an ordinary element or DataGrid
        /// is what creates that element's overlay, through the property callbacks further down.
        /// </summary>
        public static Visibility GetCloseButtonVisibility(DependencyObject element)
        {
            return (Visibility) element.GetValue(CloseButtonVisibilityProperty);
        }

        public static bool GetDisableSelectedItems(DependencyObject element)
        {
            return (bool) element.GetValue(DisableSelectedItemsProperty);
        }

        public static string GetDisplayProperty(DependencyObject element)
        {
            return (string) element.GetValue(DisplayPropertyProperty);
        }

        public static string GetHeaderText(DependencyObject element)
        {
            return (string) element.GetValue(HeaderTextProperty);
        }

        public static string GetItemIsCheckedProperty(DependencyObject element)
        {
            return (string) element.GetValue(ItemIsCheckedPropertyProperty);
        }

        public static IValueConverter GetItemIsCheckedPropertyConverter(DependencyObject element)
        {
            return (IValueConverter) element.GetValue(ItemIsCheckedPropertyConverterProperty);
        }

        /// <summary>
        /// The getter returns the nullable order, while the matching setter accepts only a concrete
        /// value, so these accessors cannot set null.
        /// </summary>
        public static ItemsDisplayOrderType? GetItemsDisplayOrderProperty(DependencyObject element)
        {
            return (ItemsDisplayOrderType?)element.GetValue(ItemsDisplayOrderProperty);
        }

        public static IEnumerable GetItemsSource(DependencyObject element)
        {
            return (IEnumerable) element.GetValue(ItemsSourceProperty);
        }

        public static string GetNoSearchResultFoundText(DependencyObject element)
        {
            return (string) element.GetValue(NoSearchResultFoundTextProperty);
        }

        /// <summary>
        /// Reads the private OpeningOverlayEventNameProperty. This accessor pair is how an element
        /// that is not an overlay gets its event name.
        /// </summary>
        public static string GetOpeningOverlayEventName(DependencyObject d)
        {
            return (string) d.GetValue(OpeningOverlayEventNameProperty);
        }

        public static Visibility GetSearchTextBoxVisibility(DependencyObject element)
        {
            return (Visibility) element.GetValue(SearchTextBoxVisibilityProperty);
        }

        public static string GetSearchTextWatermark(DependencyObject element)
        {
            return (string) element.GetValue(SearchTextWatermarkProperty);
        }

        public static void SetCloseButtonVisibility(DependencyObject element, Visibility value)
        {
            element.SetValue(CloseButtonVisibilityProperty, value);
        }

        public static void SetDisableSelectedItems(DependencyObject element, bool value)
        {
            element.SetValue(DisableSelectedItemsProperty, value);
        }

        public static void SetDisplayProperty(DependencyObject element, string value)
        {
            element.SetValue(DisplayPropertyProperty, value);
        }

        public static void SetHeaderText(DependencyObject element, string value)
        {
            element.SetValue(HeaderTextProperty, value);
        }

        public static void SetItemIsCheckedProperty(DependencyObject element, string value)
        {
            element.SetValue(ItemIsCheckedPropertyProperty, value);
        }

        public static void SetItemIsCheckedPropertyConverter(DependencyObject element, IValueConverter value)
        {
            element.SetValue(ItemIsCheckedPropertyConverterProperty, value);
        }

        public static void SetItemsDisplayOrderProperty(DependencyObject element, ItemsDisplayOrderType value)
        {
            element.SetValue(ItemsDisplayOrderProperty, value);
        }

        public static void SetItemsSource(DependencyObject element, IEnumerable value)
        {
            element.SetValue(ItemsSourceProperty, value);
        }

        public static void SetNoSearchResultFoundText(DependencyObject element, string value)
        {
            element.SetValue(NoSearchResultFoundTextProperty, value);
        }

        public static void SetOpeningOverlayEventName(DependencyObject d, string value)
        {
            d.SetValue(OpeningOverlayEventNameProperty, value);
        }

        public static void SetSearchTextBoxVisibility(DependencyObject element, Visibility value)
        {
            element.SetValue(SearchTextBoxVisibilityProperty, value);
        }

        public static void SetSearchTextWatermark(DependencyObject element, string value)
        {
            element.SetValue(SearchTextWatermarkProperty, value);
        }

        /// <summary>
        /// OnApplyTemplate
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Resolves the template parts, wires the popup behaviours and style defaults, and
            // starts a fresh selection. Each call replaces SelectedItems and both container lists,
            // so ticks recorded before re-templating are dropped.
            base.OnApplyTemplate();

            // The popup, the text box and the header panel are all required. The first missing one
            // aborts with an exception before anything else is wired.
            PART_Popup = GetTemplateChild(PART_PopupName) as Popup;
            if (PART_Popup == null)
            {
                throw new ArgumentNullException(
                    "PART_Popup is not found in the template of SelectionOverlay");
            }
            // The positioning behaviour takes its explicit height from PopupHeight, which
            // ComputePopupHeight writes, and its owner from ParentWindow. It is attached directly,
            // while the auto-close behaviour goes through the popup's behaviour collection.
            var behaviors = Interaction.GetBehaviors(PART_Popup);
            var popupPositioningBehavior = new PopupPositioningBehavior();
            var heightBinding = new Binding("PopupHeight") {Source = this, Mode = BindingMode.OneWay};
            BindingOperations.SetBinding(popupPositioningBehavior, PopupPositioningBehavior.ExplicitHeightProperty,
                                         heightBinding);
            Binding windowBinding;
            // FindAncestor binding to the hosting Window. It is routed through ParentWindow so the
            // behaviour binds to a plain Source rather than doing an ancestor search itself.
            Binding b1 =
                new Binding
                    {
                        RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                                             {AncestorType = typeof (Window)}
                    };
            windowBinding = b1;
            BindingOperations.SetBinding(this, ParentWindowProperty, windowBinding);
            BindingOperations.SetBinding(popupPositioningBehavior, PopupPositioningBehavior.OwnerProperty,
                                         new Binding("ParentWindow") {Source = this, Mode = BindingMode.OneWay});
            popupPositioningBehavior.Attach(PART_Popup);

            behaviors.Add(new PopupAutoCloseBehavior());

            PART_EditableTextBox = GetTemplateChild(PART_EditableTextBoxName) as TextBox;
            if (PART_EditableTextBox == null)
            {
                throw new ArgumentNullException(
                    "PART_EditableTextBox is not found in the template of SelectionOverlay");
            }
            PART_HeaderPanel = GetTemplateChild(PART_HeaderPanelName) as Panel;
            if (PART_HeaderPanel == null)
            {
                throw new ArgumentNullException(
                    "PART_HeaderPanel is not found in the template of SelectionOverlay");
            }
            // SetCurrentValue closes the drop-down without replacing a binding or local value on
            // IsDropDownOpen.
            CloseOverlayCommand = new DelegateCommand(() => { SetCurrentValue(IsDropDownOpenProperty, false); });

            // Each style is filled only if nothing was set before the template was applied. The
            // popup background colour is taken from its resource whenever that resource exists.
            SetDefaultStyle(CloseButtonStyleProperty, defaultCloseButtonStyleResourceKey);
            SetDefaultStyle(HeaderTextBlockStyleProperty, defaultHeaderTextBlockStyleResourceKey);
            SetDefaultStyle(CheckBoxStyleProperty, defaultCheckBoxStyleResourceKey);
            SetDefaultColor(PopupBackgroundProperty, defaultPopupBGColorResourceKey);

            // The metadata default for SelectedItems is one collection object shared by every
            // instance. Each overlay gets its own collection here, which also replaces any list
            // bound or set beforehand.
            SelectedItems = new ObservableCollection<object>();
            selectedContainers = new ObservableCollection<DependencyObject>();
            unselectedContainers = new ObservableCollection<DependencyObject>();

            // Opening the popup moves keyboard focus into it; see PartPopupOnOpened.
            PART_Popup.Opened += PartPopupOnOpened;
        }

        /// <summary>
        /// ClearContainerForItemOverride
        /// </summary>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            // Unhooks the check handlers and drops the Content and IsChecked bindings set during
            // preparation. A recycled container then neither reports ticks nor writes IsChecked
            // back into its former item.
            base.ClearContainerForItemOverride(element, item);
            var toggleButton = element as ToggleButton;
            if (toggleButton != null)
            {
                toggleButton.Checked -= OnItemChecked;
                toggleButton.Unchecked -= OnItemUnchecked;
                BindingOperations.ClearAllBindings(toggleButton);
            }
        }

        /// <summary>
        /// GetContainerForItemOverride
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Chooses the container: the ComboBox default when ItemContainerStyle is set, a styled
            // CheckBox when ItemType is null, otherwise an instance of ItemType. The default
            // ComboBoxItem is not a ToggleButton, so preparation attaches no tick handling to it.
            DependencyObject container;
            if (ItemContainerStyle != null)
            {
                container = base.GetContainerForItemOverride();
            }
            else if (ItemType == null)
            {
                container = new CheckBox {Style = CheckBoxStyle};
            }
            else
            {
                // Requires a public parameterless constructor. An ItemType that does not derive
                // from DependencyObject yields null here, and the docking step below is skipped.
                container = Activator.CreateInstance(ItemType) as DependencyObject;
            }
            if (container != null)
            {
                // Docks each container to the top, which stacks containers one under another when
                // the items panel is a DockPanel.
                container.SetValue(DockPanel.DockProperty, Dock.Top);
            }
            return container;
        }

        /// <summary>
        /// IsItemItsOwnContainerOverride
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that already are containers are shown as they are. When ItemType is null these
            // are CheckBox instances; otherwise only items whose exact runtime type is ItemType
            // count, not subclasses.
            if (ItemType == null)
            {
                return item is CheckBox;
            }
            return item.GetType() == ItemType;
        }

        /// <summary>
        /// PrepareContainerForItemOverride
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            // Set before the base call, because binding IsChecked below fires Checked or Unchecked
            // at once.
            isInitializing = true;
            base.PrepareContainerForItemOverride(element, item);
            var toggleButton = element as ToggleButton;
            if (toggleButton != null)
            {
                // Handlers are hooked before IsChecked is bound. An item whose property already
                // reads as checked is then added to SelectedItems through OnItemChecked, provided
                // the drop-down is open.
                toggleButton.Checked += OnItemChecked;
                toggleButton.Unchecked += OnItemUnchecked;
                if (!string.IsNullOrEmpty(DisplayProperty))
                {
                    toggleButton.SetBinding(ContentControl.ContentProperty,
                                            new Binding(DisplayProperty) {Source = item});
                }
                // Two-way, so ticking writes the converted value back to the item. With no path,
                // IsChecked keeps whatever state the container already has.
                if (!string.IsNullOrEmpty(ItemIsCheckedProperty))
                {
                    toggleButton.SetBinding(ToggleButton.IsCheckedProperty,
                                            new Binding(ItemIsCheckedProperty)
                                                {
                                                    Source = item,
                                                    Mode = BindingMode.TwoWay,
                                                    Converter = ItemIsCheckedPropertyConverter
                                                });
                }
                // A null IsChecked, possible on three-state boxes, goes into neither list, so
                // SetCheckboxesStatus counts it as neither ticked nor unticked.
                if (toggleButton.IsChecked.HasValue)
                {
                    if (toggleButton.IsChecked.Value)
                    {
                        if (!selectedContainers.Contains(toggleButton))
                        {
                            selectedContainers.Add(toggleButton);
                        }
                    }
                    else if (!unselectedContainers.Contains(toggleButton))
                    {
                        unselectedContainers.Add(toggleButton);
                    }
                }
                // Limits are reapplied as each container appears, so boxes generated after the
                // limit is reached come up disabled.
                SetCheckboxesStatus();
            }
            isInitializing = false;
        }

        /// <summary>
        /// RaiseSelectionChanged
        /// </summary>
        protected virtual void RaiseSelectionChanged(SelectionChangedEventArgs e)
        {
            // Copies the delegate before the null test, then invokes it. Receivers get only the
            // checked or unchecked item's DataContext as added or removed.
            SelectionChangedEventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Estimates the content height as rows times row height, plus the header, the optional
        /// search box and padding, and writes it to both MaxDropDownHeight and PopupHeight.
        /// Example: 10 source items with containers of Height 24 give 240; a header 40 high, a
        /// visible search box 30 high and 12 padding bring the total to 322.
        /// </summary>
        private static void ComputePopupHeight(SelectionOverlay overlay)
        {
            // Fallback row height used when no container has been generated yet or the first one
            // has no explicit Height. Otherwise the first container's Height property is read,
            // which is its explicit Height and not its laid-out ActualHeight.
            double singleItemHeight = 24.0;
            DependencyObject firstContainer = overlay.ItemContainerGenerator.ContainerFromIndex(0);
            if (firstContainer != null && !double.IsNaN((double) firstContainer.GetValue(HeightProperty)))
            {
                singleItemHeight = (double) firstContainer.GetValue(HeightProperty);
            }
            // The raw source count is preferred, so a search filter does not shrink the popup.
            // Items.Count, which reflects the filtered view, is used only when that count is 0.
            double itemHeight = (overlay.ItemSourceCollectionCount == 0)
                                    ? overlay.Items.Count*singleItemHeight
                                    : overlay.ItemSourceCollectionCount*singleItemHeight;
            itemHeight += overlay.GetElementHeight(overlay.PART_HeaderPanel);

            if (overlay.SearchTextBoxVisibility == Visibility.Visible)
            {
                itemHeight += overlay.GetElementHeight(overlay.PART_EditableTextBox);
            }
            double padding = 12.0;
            itemHeight += padding;
            overlay.SetCurrentValue(MaxDropDownHeightProperty, itemHeight);
            overlay.SetCurrentValue(PopupHeightProperty, itemHeight);
        }

        /// <summary>
        /// Filter predicate for the DataGrid overlay. It keeps anything that is not a
        /// DataGridColumn and every column whose IsFrozen is false, so frozen columns never appear
        /// in the list and cannot be toggled from it.
        /// </summary>
        private static bool IsDataGridColumnFrozen(object listItem)
        {
            var dataGridColumn = listItem as DataGridColumn;
            if (dataGridColumn == null) return true;
            return !dataGridColumn.IsFrozen;
        }

        /// <summary>
        /// Only Add and Remove resize the popup; Reset, Replace and Move leave the last computed
        /// height in place.
        /// </summary>
        private static void OnCollectionChanged(SelectionOverlay overlay, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Add || args.Action == NotifyCollectionChangedAction.Remove)
            {
                ComputePopupHeight(overlay);
            }
        }

        /// <summary>
        /// Builds the overlay for an ordinary owner element. It is anchored to that element, hidden
        /// until the element's event fires, and set up for column-like items: a Header label, a
        /// Visibility tick and at least one tick kept. A sender that is not a FrameworkElement gets
        /// null.
        /// </summary>
        private static SelectionOverlay OnCreateOverlay(DependencyObject sender)
        {
            var d = sender as FrameworkElement;
            if (d == null)
            {
                return null;
            }
            // The visual tree is searched first and the logical tree second. Outside the designer,
            // finding no Panel throws; in the designer the overlay is created but not added
            // anywhere.
            Panel panel = sender.FindAncestor<Panel>();
            if (panel == null)
            {
                panel = sender.FindLogicalAncestor<Panel>();
            }
            if ((panel == null) && (!DesignerProperties.GetIsInDesignMode(sender)))
            {
                throw new NullReferenceException(
                    "The sender of this method must lie in a viusal tree with a Panel in order to add the SelectionOverlay to the visual tree.");
            }
            var overlay = new SelectionOverlay
                              {
                                  AssociatedElement = d,
                                  PlacementTarget = d,
                                  Visibility = Visibility.Collapsed,
                                  MinWidth = 200,
                                  DisplayProperty = "Header",
                                  ItemIsCheckedProperty = "Visibility",
                                  ItemIsCheckedPropertyConverter = new VisibilityToBooleanConverter(),
                                  MinNoOfSelectedItems = 1,
                                  StaysOpen = true
                              };

            // Adding the overlay to the panel's Children places it in the tree under the owner's
            // window, where the FindAncestor Window binding in OnApplyTemplate can resolve.
            panel?.Children.Add(overlay);
            return overlay;
        }

        /// <summary>
        /// Same as OnCreateOverlay, but for a DataGrid, whose own Columns collection becomes the
        /// item list.
        /// </summary>
        private static SelectionOverlay OnCreateOverlayForDatagrid(DependencyObject sender)
        {
            var d = sender as System.Windows.Controls.DataGrid;
            if (d == null)
            {
                return null;
            }
            Panel panel = sender.FindAncestor<Panel>();
            if (panel == null)
            {
                panel = sender.FindLogicalAncestor<Panel>();
            }
            if ((panel == null) && (!DesignerProperties.GetIsInDesignMode(sender)))
            {
                throw new NullReferenceException(
                    "The sender of this method must lie in a viusal tree with a Panel in order to add the SelectionOverlay to the visual tree.");
            }
            var overlay = new SelectionOverlay
                              {
                                  AssociatedElement = d,
                                  PlacementTarget = d,
                                  Visibility = Visibility.Collapsed,
                                  MinWidth = 200,
                                  DisplayProperty = "Header",
                                  ItemIsCheckedProperty = "Visibility",
                                  ItemIsCheckedPropertyConverter = new VisibilityToBooleanConverter(),
                                  MinNoOfSelectedItems = 1,
                                  StaysOpen = true
                              };

            // This is the default view of Columns. The frozen-column filter and any sort added
            // later therefore apply to every other user of that same default view too.
            overlay.itemsSourceCollectionView = CollectionViewSource.GetDefaultView(d.Columns);
            overlay.itemsSourceCollectionView.Filter = IsDataGridColumnFrozen;
            // Assigns the inherited ItemsControl.ItemsSource. The raw-source field stays unset, so
            // the popup height is counted from Items.Count.
            overlay.ItemsSource = overlay.itemsSourceCollectionView;
            panel?.Children.Add(overlay);
            return overlay;
        }

        /// <summary>
        /// Shared callback for most properties. The returned overlay is not needed here.
        /// </summary>
        private static void OnDependencyPropertyChanged(DependencyObject dependencyObject,
                                                        DependencyPropertyChangedEventArgs
                                                            dependencyPropertyChangedEventArgs)
        {
            OnPropertyChangedReturnSelectionOverlay(dependencyObject, dependencyPropertyChangedEventArgs);
        }

        /// <summary>
        /// Runs the shared handling first. When an owner element switches the flag on, its
        /// overlay's StaysOpen becomes false, which hides the close button through the StaysOpen
        /// callback. Switching the flag off does not restore StaysOpen.
        /// </summary>
        private static void OnDisableSelectedItemsPropertyChangedCallback(DependencyObject dependencyObject,
                                                                          DependencyPropertyChangedEventArgs
                                                                              dependencyPropertyChangedEventArgs)
        {
            SelectionOverlay overlay =
                OnPropertyChangedReturnSelectionOverlay(dependencyObject, dependencyPropertyChangedEventArgs);
            if ((overlay != null) && ((bool) dependencyPropertyChangedEventArgs.NewValue))
            {
                overlay.StaysOpen = false;
            }
        }

        /// <summary>
        /// AddOwner returns the same property ComboBox uses, so the inherited IsDropDownOpen
        /// accessor reaches this callback. Opening colours the target, applies the chosen sort and
        /// refreshes filtering and enable states. Closing undoes the colours and the column-swap
        /// state.
        /// </summary>
        private static void OnIsDropDownOpenPropertyChangedCallback(DependencyObject dependencyObject,
                                                                    DependencyPropertyChangedEventArgs
                                                                        dependencyPropertyChangedEventArgs)
        {
            var overlay = dependencyObject as SelectionOverlay;
            if (overlay == null)
            {
                return;
            }
            if ((bool) dependencyPropertyChangedEventArgs.NewValue)
            {
                overlay.SetPlacementTargetColors();
                // Only the DisplayProperty order adds something here. Unsorted and DisplayIndex
                // rely on whatever sorts are already on the view.
                if (overlay.ItemsDisplayOrder != null)
                {
                    var itemsDisplayOrder = overlay.ItemsDisplayOrder.Value;
                    switch (itemsDisplayOrder)
                    {
                        case ItemsDisplayOrderType.Unsorted:
                            break;
                        case ItemsDisplayOrderType.DisplayIndex:
                            break;
                        case ItemsDisplayOrderType.DisplayProperty:
                            overlay.itemsSourceCollectionView.SortDescriptions.Add(overlay.SortDisplayProperty);
                            break;
                    }
                }

                // Re-running the search handler with unchanged old and new values refilters the
                // freshly opened list and ends in SetCheckboxesStatus. Otherwise only the enable
                // states are recomputed.
                if (overlay.SearchTextBoxVisibility == Visibility.Visible && overlay.SearchText != null)
                {
                    OnSearchTextChanged(overlay, new DependencyPropertyChangedEventArgs(SearchTextProperty,
                                                                                        overlay.SearchText,
                                                                                        overlay.SearchText));
                }
                else
                {
                    overlay.SetCheckboxesStatus();
                }

                return;
            }
            if (!(bool) dependencyPropertyChangedEventArgs.NewValue)
            {
                // Clearing the replaced item ends column-swap mode until a header opens the
                // overlay again. Keyboard focus then returns to the element the overlay was
                // anchored to.
                overlay.ResetPlacementTargetColors();
                AttachedProperties.SetReplacedItem(overlay, null);
                Keyboard.Focus(overlay.PlacementTarget);
            }
        }

        /// <summary>
        /// Runs when the attached ItemsSource is set on an overlay itself. Old containers are
        /// unhooked and the selection emptied before the view is swapped, so stale ticks from the
        /// previous source cannot reach the new SelectedItems.
        /// </summary>
        private static void OnItemsSourceChanged(
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs,
            SelectionOverlay overlay)
        {
            overlay.DetachFromContainers();
            overlay.SelectedItems.Clear();

            overlay.itemsSourceCollectionView =
                    CollectionViewSource.GetDefaultView(dependencyPropertyChangedEventArgs.NewValue);
            overlay.ItemsSource = overlay.itemsSourceCollectionView;
            // Only the raw source is observed, and only its Add and Remove notifications resize
            // the popup.
            var notifyCollectionChanged =
                dependencyPropertyChangedEventArgs.NewValue as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
            {
                notifyCollectionChanged.CollectionChanged +=
                    (sender, args) => OnCollectionChanged(overlay, args);
            }
            overlay.itemsSourceCollection = dependencyPropertyChangedEventArgs.NewValue as IEnumerable;

            // Sizing waits for container generation. OnItemContainerStatusChanged unsubscribes
            // itself after the first ContainersGenerated, so it runs once per source change.
            overlay.ItemContainerGenerator.StatusChanged += overlay.OnItemContainerStatusChanged;
        }

        private static void OnOpeningOverlayEventNameChanged(DependencyObject dependencyObject,
                                                             DependencyPropertyChangedEventArgs
                                                                 dependencyPropertyChangedEventArgs)
        {
            var overlay = OnPropertyChangedReturnSelectionOverlay(dependencyObject, dependencyPropertyChangedEventArgs);
            // OnPropertyChangedReturnSelectionOverlay returns null for an overlay, so the event is
            // hooked only when the name is set on an owner element. A DataGrid hooks its column
            // headers; any other element is hooked itself.
            if (overlay != null)
            {
                var lastEventName = (string) dependencyPropertyChangedEventArgs.OldValue;
                var dataGrid = dependencyObject as System.Windows.Controls.DataGrid;
                if (dataGrid != null)
                {
                    if (!string.IsNullOrEmpty(lastEventName))
                    {
                        var eventEngager = new DataGridEventEngager(dataGrid, lastEventName, overlay);
                        eventEngager.OnRemoveRoutedEvents(dataGrid);
                    }
                    var eventName = dependencyPropertyChangedEventArgs.NewValue as string;
                    OnSetRoutedEventForDataGrid(dataGrid, eventName, overlay);
                }
                else
                {
                    if (!string.IsNullOrEmpty(lastEventName))
                    {
                        var eventEngager = new DependencyObjectEventEngager(dependencyObject, lastEventName,
                                                                            overlay);
                        eventEngager.OnRemoveRoutedEvents(dependencyObject);
                    }
                    var eventName = dependencyPropertyChangedEventArgs.NewValue as string;
                    OnSetRoutedEvent(dependencyObject, eventName, overlay);
                }
            }
        }

        /// <summary>
        /// Central callback. For a property changed on an overlay it applies the change to the
        /// containers and the view, and returns null. For any other element it finds or creates
        /// that element's overlay, copies the value across by reflection and returns the overlay,
        /// so callers' follow-up steps run only for owner elements.
        /// </summary>
        private static SelectionOverlay OnPropertyChangedReturnSelectionOverlay(DependencyObject dependencyObject,
                                                                                DependencyPropertyChangedEventArgs
                                                                                    dependencyPropertyChangedEventArgs)
        {
            SelectionOverlay overlay = null;
            var selectionOverlay = dependencyObject as SelectionOverlay;
            if (selectionOverlay != null)
            {
                // A new attached source rebuilds the view, then the current search text is
                // reapplied to it with equal old and new values.
                if (dependencyPropertyChangedEventArgs.Property == ItemsSourceProperty)
                {
                    OnItemsSourceChanged(dependencyPropertyChangedEventArgs, selectionOverlay);
                    OnSearchTextChanged(selectionOverlay, new DependencyPropertyChangedEventArgs(SearchTextProperty,
                                                                                                 selectionOverlay
                                                                                                     .
                                                                                                     SearchText,
                                                                                                 selectionOverlay
                                                                                                     .SearchText));
                }
                // Rebinds Content only on containers that are already generated. Items without a
                // container pick up the new path when they are prepared.
                if (selectionOverlay.itemsSourceCollectionView != null &&
                    dependencyPropertyChangedEventArgs.Property == DisplayPropertyProperty)
                {
                    foreach (object item in selectionOverlay.itemsSourceCollectionView)
                    {
                        var toggleButton =
                            selectionOverlay.ItemContainerGenerator.ContainerFromItem(item) as
                                ContentControl;
                        if (!string.IsNullOrEmpty(selectionOverlay.DisplayProperty) && toggleButton != null)
                        {
                            toggleButton.SetBinding(ContentControl.ContentProperty,
                                                    new Binding(selectionOverlay.DisplayProperty) {Source = item});
                        }
                    }
                }
                if (selectionOverlay.itemsSourceCollectionView != null)
                {
                    // Both the path and the converter must be set before any IsChecked is rebound.
                    // If either is missing, existing bindings stay as they were.
                    if (dependencyPropertyChangedEventArgs.Property == ItemIsCheckedPropertyProperty ||
                        dependencyPropertyChangedEventArgs.Property == ItemIsCheckedPropertyConverterProperty)
                    {
                        foreach (object item in selectionOverlay.itemsSourceCollectionView)
                        {
                            var toggleButton =
                                selectionOverlay.ItemContainerGenerator.ContainerFromItem(item) as
                                    ToggleButton;
                            if (!string.IsNullOrEmpty(selectionOverlay.ItemIsCheckedProperty) &&
                                selectionOverlay.ItemIsCheckedPropertyConverter != null &&
                                toggleButton != null)
                            {
                                toggleButton.SetBinding(ToggleButton.IsCheckedProperty,
                                                        new Binding(selectionOverlay.ItemIsCheckedProperty)
                                                            {
                                                                Source = item,
                                                                Mode = BindingMode.TwoWay,
                                                                Converter =
                                                                    selectionOverlay.ItemIsCheckedPropertyConverter
                                                            });
                            }
                        }
                    }
                }
                if (selectionOverlay.itemsSourceCollectionView != null &&
                    dependencyPropertyChangedEventArgs.Property == ItemsDisplayOrderProperty &&
                    dependencyPropertyChangedEventArgs.OldValue != dependencyPropertyChangedEventArgs.NewValue)
                {
                    // Any change of order first clears sorts and unhooks containers. Unsorted then
                    // reloads the default view of the current ItemsSource, DisplayProperty adds a
                    // sort by that path, and DisplayIndex is left with no sort.
                    selectionOverlay.ClearSortDescriptionsAndSelectedContainers();
                    if ((ItemsDisplayOrderType) dependencyPropertyChangedEventArgs.NewValue ==
                        ItemsDisplayOrderType.Unsorted)
                    {
                        selectionOverlay.itemsSourceCollectionView =
                            CollectionViewSource.GetDefaultView(selectionOverlay.ItemsSource);
                    }
                    else if ((ItemsDisplayOrderType) dependencyPropertyChangedEventArgs.NewValue ==
                             ItemsDisplayOrderType.DisplayProperty)
                    {
                        selectionOverlay.itemsSourceCollectionView.SortDescriptions
                                        .Add(selectionOverlay.SortDisplayProperty);
                    }
                }
                // Every property change on the overlay side ends with a fresh pass over the enable
                // states.
                selectionOverlay.SetCheckboxesStatus();
            }
            else
            {
                // An owner element keeps its overlay in an attached slot, so the first attached
                // property set creates the overlay and later ones reuse it. A DataGrid gets the
                // column-list variant.
                overlay =
                    AttachedProperties.GetSelectionOverlay(dependencyObject);
                if (overlay == null)
                {
                    var dataGrid = dependencyObject as System.Windows.Controls.DataGrid;
                    if (dataGrid != null)
                    {
                        overlay = OnCreateOverlayForDatagrid(dataGrid);
                    }
                    else
                    {
                        overlay = OnCreateOverlay(dependencyObject);
                    }
                    // Subscribed here so the new overlay is sized once its containers exist.
                    overlay.ItemContainerGenerator.StatusChanged += overlay.OnItemContainerStatusChanged;
                    AttachedProperties.SetSelectionOverlay(dependencyObject, overlay);
                }
                // Mirrors the changed value onto the overlay's same-named CLR property. For
                // properties that have this callback, that assignment re-enters this method on the
                // overlay side.
                overlay.SetProperty(dependencyPropertyChangedEventArgs);
            }
            return overlay;
        }

        /// <summary>
        /// Reapplies the search. Containers are unhooked first, because refiltering regenerates
        /// them and preparation rebuilds both lists. The filter is cleared (for a DataGrid, back to
        /// the frozen-column filter) before a new one is set, so each search starts from the whole
        /// source.
        /// </summary>
        private static void OnSearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selectionOverlay = d as SelectionOverlay;
            if (selectionOverlay == null)
            {
                return;
            }
            selectionOverlay.DetachFromContainers();
            if (selectionOverlay.itemsSourceCollectionView != null)
            {
                selectionOverlay.itemsSourceCollectionView.Filter = selectionOverlay.AssociatedElement is System.Windows.Controls.DataGrid ? IsDataGridColumnFrozen : (Predicate<object>) null;
            }

            // Example: searching na keeps items whose box shows Name or Signal, since their
            // upper-cased text contains NA, and drops Date. An empty result makes the no-result
            // text visible.
            if ((e.NewValue != null) && (!string.IsNullOrEmpty(e.NewValue.ToString())))
            {
                selectionOverlay.DetachFromContainers();
                if (selectionOverlay.itemsSourceCollectionView != null)
                {
                    var predicate = new Predicate<object>(selectionOverlay.Contains);
                    selectionOverlay.itemsSourceCollectionView.Filter = predicate;
                    // Count on the view reflects the filter that was just applied.
                    if (((CollectionView) selectionOverlay.itemsSourceCollectionView).Count == 0)
                    {
                        selectionOverlay.NoSearchResultFoundTextVisibility = Visibility.Visible;
                    }
                    else
                    {
                        selectionOverlay.NoSearchResultFoundTextVisibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    selectionOverlay.NoSearchResultFoundTextVisibility = Visibility.Collapsed;
                }
            }
            else
            {
                selectionOverlay.NoSearchResultFoundTextVisibility = Visibility.Collapsed;
            }
            selectionOverlay.SetCheckboxesStatus();
        }

        /// <summary>
        /// Hooks a public instance CLR event of the given name on the owner element. An empty name,
        /// a null argument or a name with no such event leaves everything unhooked, without error.
        /// The engager stays alive as the target of the delegate it adds.
        /// </summary>
        private static void OnSetRoutedEvent(DependencyObject sender, string routedEventName,
                                             SelectionOverlay selectionOverlay)
        {
            if (string.IsNullOrEmpty(routedEventName))
            {
                return;
            }
            if (sender == null)
            {
                return;
            }
            if (selectionOverlay == null)
            {
                return;
            }
            EventInfo eventInfo = sender.GetType().GetEvent(routedEventName,
                                                            BindingFlags.Instance | BindingFlags.Public);
            if (eventInfo != null)
            {
                var eventEngager = new DependencyObjectEventEngager(sender, routedEventName, selectionOverlay);
                eventEngager.SetEventHandler(eventInfo);
                eventEngager.OnAddRoutedEvents(sender);
            }
        }

        /// <summary>
        /// The name is looked up on the DataGrid type, but the handler goes onto each column
        /// header, so the event must exist on both. MouseRightButtonUp, declared on UIElement, is
        /// one such name.
        /// </summary>
        private static void OnSetRoutedEventForDataGrid(System.Windows.Controls.DataGrid dataGrid, string routedEventName,
                                                        SelectionOverlay selectionOverlay)
        {
            if (string.IsNullOrEmpty(routedEventName))
            {
                return;
            }
            if (dataGrid == null)
            {
                return;
            }
            if (selectionOverlay == null)
            {
                return;
            }
            EventInfo eventInfo = dataGrid.GetType().GetEvent(routedEventName,
                                                              BindingFlags.Instance | BindingFlags.Public);
            if (eventInfo != null)
            {
                var eventEngager = new DataGridEventEngager(dataGrid, routedEventName, selectionOverlay);
                eventEngager.SetEventHandler(eventInfo);
                eventEngager.OnAddRoutedEvents(dataGrid);
                // Headers may not exist yet, so PrepareDataGridHeaders repeats the hooking once
                // the grid has loaded and whenever its headers are regenerated.
                eventEngager.PrepareDataGridHeaders(dataGrid);
            }
        }

        /// <summary>
        /// The close button is visible exactly when StaysOpen is true. With StaysOpen false,
        /// AddSelection and RemoveSelection close the drop-down after each tick instead.
        /// </summary>
        private static void OnStaysOpenPropertyChangedCallback(DependencyObject d,
                                                               DependencyPropertyChangedEventArgs e)
        {
            var overlay = d as SelectionOverlay;
            if (overlay == null)
            {
                return;
            }
            if (!((bool) e.NewValue))
            {
                overlay.CloseButtonVisibility = Visibility.Collapsed;
                return;
            }
            overlay.CloseButtonVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Handles a tick. Column-swap mode applies only after preparation and while the drop-down
        /// is open, when a replaced item is stored and has a property named by
        /// ItemIsCheckedProperty. Otherwise the ticked item is simply added.
        /// </summary>
        private void AddSelection(CheckBox cb)
        {
            if (cb == null)
            {
                return;
            }
            // The container's DataContext is the item it shows, set by the ItemsControl when it
            // generated the container.
            object item = cb.DataContext;
            object replaceCandidate = AttachedProperties.GetReplacedItem(this);
            bool specialReplace = (replaceCandidate != null) && !isInitializing && IsDropDownOpen &&
                                  (replaceCandidate.GetType().GetProperty(
                                      ItemIsCheckedProperty) != null);
            // Swaps two columns. Unticking the stored column writes false back through its
            // binding, the ticked column takes over its DisplayIndex so it appears in the same
            // place, and the ticked column then becomes the stored item. Example: with Price
            // stored at DisplayIndex 3, ticking Cost unticks Price, gives Cost DisplayIndex 3 and
            // stores Cost for the next swap.
            if (specialReplace && replaceCandidate is DataGridColumn &&
                item is DataGridColumn)
            {
                ReplaceReplaceCandidate(replaceCandidate, item);
                ((DataGridColumn) item).DisplayIndex = ((DataGridColumn) replaceCandidate).DisplayIndex;
                var dataGrid = AssociatedElement as DataGrid;
                // For the DataGrid type named here without a namespace, when it has more than one
                // header row, the two columns also exchange their DataGridColumnDisplayState
                // values inside a StartColumnChange scope.
                if (dataGrid != null && dataGrid.MaxHeaderRowCount > 1)
                {
                    using (dataGrid.StartColumnChange())
                    {
                        var itemDisplayState = DataGridColumnDisplayState.GetDisplayState((DataGridColumn) item);
                        var replaceCandidateDisplayState =
                            DataGridColumnDisplayState.GetDisplayState((DataGridColumn) replaceCandidate);
                        DataGridColumnDisplayState.SetDisplayState((DataGridColumn) item,
                                                                   replaceCandidateDisplayState);
                        DataGridColumnDisplayState.SetDisplayState((DataGridColumn) replaceCandidate, itemDisplayState);
                    }
                }
                AttachedProperties.SetReplacedItem(this, item);
            }
            else if (specialReplace)
            {
                // For items that are not columns, the new item is inserted where the old one sat
                // in SelectedItems, which keeps the list order.
                int index = SelectedItems.IndexOf(replaceCandidate);
                ReplaceReplaceCandidate(replaceCandidate, item, index);
                AttachedProperties.SetReplacedItem(this, item);
            }
            else
            {
                AddSelection(item);
            }
            SetCheckboxesStatus();
        }

        /// <summary>
        /// Records an item as selected. It becomes SelectedItem, is added or inserted once into
        /// SelectedItems, and its container moves from the unticked list to the ticked list.
        /// Outside preparation, a false StaysOpen closes the drop-down after the tick.
        /// </summary>
        private void AddSelection(object item, int? index = null)
        {
            SelectedItem = item;
            if (!SelectedItems.Contains(item))
            {
                if (index != null)
                {
                    SelectedItems.Insert(index.Value, item);
                }
                else
                {
                    SelectedItems.Add(item);
                }
            }
            DependencyObject container = ItemContainerGenerator.ContainerFromItem(item);
            if ((container != null) && (!selectedContainers.Contains(container)))
            {
                selectedContainers.Add(container);
            }
            if ((container != null) && (unselectedContainers.Contains(container)))
            {
                unselectedContainers.Remove(container);
            }
            if (!isInitializing && !StaysOpen)
            {
                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Rehooks the handlers of every tracked container and then empties both lists, so the
        /// containers keep reporting ticks but are no longer tracked.
        /// </summary>
        private void AttachToContainers()
        {
            if (selectedContainers != null)
            {
                foreach (var toggleButton in selectedContainers.OfType<ToggleButton>())
                {
                    toggleButton.Checked += OnItemChecked;
                    toggleButton.Unchecked += OnItemUnchecked;
                }
                selectedContainers.Clear();
            }
            if (unselectedContainers != null)
            {
                foreach (var toggleButton in unselectedContainers.OfType<ToggleButton>())
                {
                    toggleButton.Checked += OnItemChecked;
                    toggleButton.Unchecked += OnItemUnchecked;
                }
                unselectedContainers.Clear();
            }
        }

        /// <summary>
        /// Used before each event-driven opening, so the new sort starts from a clean view and
        /// containers are tracked afresh as they regenerate.
        /// </summary>
        private void ClearSortDescriptionsAndSelectedContainers()
        {
            if (itemsSourceCollectionView != null && itemsSourceCollectionView.SortDescriptions != null &&
                itemsSourceCollectionView.SortDescriptions.Any())
            {
                itemsSourceCollectionView.SortDescriptions.Clear();
            }
            DetachFromContainers();
        }

        /// <summary>
        /// Filter predicate. A null, empty or whitespace-only search matches everything; otherwise
        /// it runs a case-insensitive substring test on the item's shown text. A frozen column of a
        /// DataGrid overlay never matches.
        /// </summary>
        private bool Contains(object p)
        {
            if (AssociatedElement is System.Windows.Controls.DataGrid && !IsDataGridColumnFrozen(p))
            {
                return false;
            }
            if (string.IsNullOrEmpty(SearchText) || string.IsNullOrWhiteSpace(SearchText))
            {
                return true;
            }
            string stringValue = GetObjectStringValue(p).ToUpperInvariant();
            return stringValue.Contains(SearchText.ToUpperInvariant());
        }

        /// <summary>
        /// Unhooks the check handlers from every tracked container and empties both lists. A
        /// container stays unhooked until it is prepared again.
        /// </summary>
        private void DetachFromContainers()
        {
            if (selectedContainers != null)
            {
                foreach (var toggleButton in selectedContainers.OfType<ToggleButton>())
                {
                    toggleButton.Checked -= OnItemChecked;
                    toggleButton.Unchecked -= OnItemUnchecked;
                }
                selectedContainers.Clear();
            }
            if (unselectedContainers != null)
            {
                foreach (var toggleButton in unselectedContainers.OfType<ToggleButton>())
                {
                    toggleButton.Checked -= OnItemChecked;
                    toggleButton.Unchecked -= OnItemUnchecked;
                }
                unselectedContainers.Clear();
            }
        }

        /// <summary>
        /// Walks up through FindAncestor results, recursively, until none is left. Returns the
        /// topmost FrameworkElement, or the element itself when it has no such ancestor.
        /// </summary>
        private FrameworkElement FindRoot(FrameworkElement element)
        {
            FrameworkElement parent = element.FindAncestor<FrameworkElement>();
            if (parent == null)
            {
                return element;
            }
            return FindRoot(parent);
        }

        /// <summary>
        /// Uses the laid-out height first, then the explicit Height, else 0; zero and NaN count as
        /// missing. Example: a header panel not yet measured, with ActualHeight 0 and Height 32,
        /// gives 32.
        /// </summary>
        private double GetElementHeight(FrameworkElement element)
        {
            double height = 0.0;
            if (element != null)
            {
                if (!double.IsNaN(element.ActualHeight) && (element.ActualHeight != 0.0))
                {
                    height = element.ActualHeight;
                }
                else if (!double.IsNaN(element.Height) && (element.Height != 0.0))
                {
                    height = element.Height;
                }
            }
            return height;
        }

        /// <summary>
        /// ContentPresenter.ContentProperty is the property ContentControl registers for Content,
        /// so on a CheckBox this reads the Content bound from DisplayProperty. An item with no
        /// container is read directly; no content gives an empty string.
        /// </summary>
        private string GetObjectStringValue(Object obj)
        {
            var container = ItemContainerGenerator.ContainerFromItem(obj);
            if (container != null)
            {
                object content = container.GetValue(ContentPresenter.ContentProperty);
                if (content != null)
                {
                    return content.ToString();
                }
            }
            else if (obj != null)
            {
                // An item that an earlier search hid has no container yet; its text is read as its
                // container shows it: the DisplayProperty value, or else the item itself.
                object content = string.IsNullOrEmpty(DisplayProperty) ? obj : obj.GetType().GetProperty(DisplayProperty)?.GetValue(obj, null);
                if (content != null)
                {
                    return content.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Measures the tree above the first generated container against MaxWidth and MaxHeight and
        /// returns its desired width, but only when that root's measure is invalid. Otherwise, or
        /// when there is no container, it returns NaN, which leaves Width automatic.
        /// </summary>
        private double GetWidth()
        {
            FrameworkElement element =
                itemsSourceCollectionView.SourceCollection.Cast<object>()
                                         .Select(it => ItemContainerGenerator.ContainerFromItem(it))
                                         .Where(it => it != null).OfType<FrameworkElement>().FirstOrDefault();

            if (element != null)
            {
                FrameworkElement rootElement = FindRoot(element);
                if (!rootElement.IsMeasureValid)
                {
                    rootElement.Measure(new Size(MaxWidth, MaxHeight));
                    return rootElement.DesiredSize.Width;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// A tick counts only while the drop-down is open; ticks caused by bindings while it is
        /// closed are not recorded. Either way the routed Checked event is marked handled, so it
        /// stops here. Outside preparation, subscribers get SelectionChanged with the item as
        /// added.
        /// </summary>
        private void OnItemChecked(object sender, RoutedEventArgs e)
        {
            if (IsDropDownOpen)
            {
                var cb = sender as CheckBox;
                AddSelection(cb);
                e.Handled = true;
                if (cb == null)
                {
                    return;
                }
                if (!isInitializing)
                {
                    var args = new SelectionChangedEventArgs(e.RoutedEvent, new List<object>(),
                                                             new List<object> {cb.DataContext});
                    RaiseSelectionChanged(args);
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs once container generation finishes. It sizes the popup, gives the overlay a
        /// measured width unless Width was set, then unsubscribes so later regenerations do not
        /// resize it.
        /// </summary>
        private void OnItemContainerStatusChanged(object sender, EventArgs args)
        {
            var generator = sender as ItemContainerGenerator;
            if ((generator != null) && (generator.Status == GeneratorStatus.ContainersGenerated))
            {
                ComputePopupHeight(this);
                if (double.IsNaN(Width))
                {
                    Width = GetWidth();
                }
                generator.StatusChanged -= OnItemContainerStatusChanged;
            }
        }

        /// <summary>
        /// Mirror of OnItemChecked. An untick while open removes the item and reports it as
        /// removed; while closed it is ignored but still marked handled.
        /// </summary>
        private void OnItemUnchecked(object sender, RoutedEventArgs e)
        {
            if (IsDropDownOpen)
            {
                var cb = sender as CheckBox;
                RemoveSelection(cb);
                e.Handled = true;
                if (cb == null)
                {
                    return;
                }
                if (!isInitializing)
                {
                    var args = new SelectionChangedEventArgs(e.RoutedEvent, new List<object> {cb.DataContext},
                                                             new List<object>());
                    RaiseSelectionChanged(args);
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sends keyboard focus to the first TextBox found in the popup when it is visible, so
        /// typing goes straight into the search. Otherwise the popup itself takes focus.
        /// </summary>
        private void PartPopupOnOpened(object sender, EventArgs eventArgs)
        {
            var popup = sender as Popup;
            if (popup == null)
            {
                return;
            }
            var lst = new List<TextBox>();
            popup.GetChildsByType(lst);
            TextBox text = lst.FirstOrDefault();
            if (text != null && text.Visibility == Visibility.Visible)
            {
                Keyboard.Focus(text);
            }
            else
            {
                popup.Focus();
            }
        }

        private void RemoveSelection(CheckBox cb)
        {
            if (cb == null)
            {
                return;
            }
            object item = cb.DataContext;
            RemoveSelection(item);
            SetCheckboxesStatus();
        }

        /// <summary>
        /// Undoes AddSelection. It drops the item from SelectedItems, moves its container to the
        /// unticked list and clears SelectedItem if it was this item. Outside preparation, a false
        /// StaysOpen closes the drop-down.
        /// </summary>
        private void RemoveSelection(object item)
        {
            if (SelectedItems.Contains(item))
            {
                SelectedItems.Remove(item);
            }
            DependencyObject container = ItemContainerGenerator.ContainerFromItem(item);
            if ((container != null) && (selectedContainers.Contains(container)))
            {
                selectedContainers.Remove(container);
            }
            if ((container != null) && (!unselectedContainers.Contains(container)))
            {
                unselectedContainers.Add(container);
            }
            if (SelectedItem == item)
            {
                SelectedItem = null;
            }
            if (!isInitializing && !StaysOpen)
            {
                IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Unticks the old item and selects the new one. With a generated container, clearing
        /// IsChecked runs OnItemUnchecked, which removes the item and raises SelectionChanged,
        /// while the two-way binding updates the item. Without a container, for example when a
        /// search hides it, the item is removed here and its checked property is flipped by
        /// reflection.
        /// </summary>
        private void ReplaceReplaceCandidate(object oldReplaceCandidate, object newReplaceCandidate, int? insertAtIndex = null)
        {
            var toggleButton = ItemContainerGenerator.ContainerFromItem(oldReplaceCandidate) as ToggleButton;
            if (toggleButton != null)
            {
                toggleButton.IsChecked = false;
            }
            else
            {
                RemoveSelection(oldReplaceCandidate);
                PropertyInfo propertyInfo =
                    oldReplaceCandidate.GetType().GetProperty(ItemIsCheckedProperty);
                if (propertyInfo != null)
                {
                    // Only bool and Visibility properties are flipped: true becomes false, Visible
                    // becomes Collapsed, and any other Visibility becomes Visible. Properties of
                    // other types are left unchanged.
                    if (propertyInfo.PropertyType == typeof (bool))
                    {
                        var value = (bool) propertyInfo.GetValue(oldReplaceCandidate, null);
                        propertyInfo.SetValue(oldReplaceCandidate, !value, null);
                    }
                    else if (propertyInfo.PropertyType == typeof (Visibility))
                    {
                        var value = (Visibility) propertyInfo.GetValue(oldReplaceCandidate, null);
                        Visibility val = value == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                        propertyInfo.SetValue(oldReplaceCandidate, val, null);
                    }
                }
            }
            // The new item is added, and inserted at the given index when one is passed.
            AddSelection(newReplaceCandidate, insertAtIndex);
        }

        /// <summary>
        /// Restores the target's saved brushes only once the drop-down is closed and both brushes
        /// were saved. It then forgets them, so the next opening captures fresh originals.
        /// </summary>
        private void ResetPlacementTargetColors()
        {
            if ((bool) GetValue(IsDropDownOpenProperty))
            {
                return;
            }
            var control = PlacementTarget as Control;
            if ((control == null) || (placementTargetForeground == null) ||
                (placementTargetBackground == null))
            {
                return;
            }
            control.SetCurrentValue(BackgroundProperty, placementTargetBackground);
            control.SetCurrentValue(ForegroundProperty, placementTargetForeground);
            placementTargetBackground = null;
            placementTargetForeground = null;
        }

        /// <summary>
        /// Recomputes which containers are enabled. With DisableSelectedItems, ticked boxes are
        /// disabled even while closed. While open: reaching the maximum disables every unticked
        /// box; being at or below the minimum disables the ticked boxes; otherwise all boxes are
        /// enabled and, with DisableSelectedItems, the ticked ones are disabled again. Containers
        /// of the given exception items are spared only in the DisableSelectedItems steps.
        /// </summary>
        private void SetCheckboxesStatus(IEnumerable<object> disableSelectedItemsExceptions = null)
        {
            IEnumerable<DependencyObject> exceptions = new List<DependencyObject>();
            if (disableSelectedItemsExceptions != null)
            {
                // Containers come from the item generator, so items without a generated container
                // map to null entries.
                exceptions = disableSelectedItemsExceptions.Select(p => (Control) ItemContainerGenerator.ContainerFromItem(p));
            }
            if (DisableSelectedItems)
            {
                if (selectedContainers != null)
                {
                    selectedContainers.Select(p => p)
                                      .Except(exceptions).Cast<Control>().
                                       ToList().ForEach(p => p.IsEnabled = false);
                }
            }
            if (!IsDropDownOpen)
            {
                return;
            }
            if (MaxNoOfSelectedItems != null)
            {
                // A maximum below the minimum is rejected with an exception before any limit is
                // applied.
                if (MaxNoOfSelectedItems.Value < MinNoOfSelectedItems)
                {
                    throw new ArgumentOutOfRangeException(
                        "MaxNoOfSelectedItems must be smaller than MinNoOfSelectedItems");
                }
            }
            if ((!DisableSelectedItems) && (MaxNoOfSelectedItems != null) && (selectedContainers != null))
            {
                // Example: with a maximum of 3 and three items ticked, every other box is disabled
                // but the ticked ones stay enabled, so one can be unticked to make room. The
                // method returns here and skips the minimum check.
                if (SelectedItems.Count >= MaxNoOfSelectedItems.Value)
                {
                    Items.Cast<object>().Select(p => ItemContainerGenerator.ContainerFromItem(p) as Control)
                                              .Except(selectedContainers).Cast<Control>().
                                               ToList().ForEach(
                                                   p =>
                                                       { if (p != null) p.IsEnabled = false; });
                    return;
                }
            }
            // Example: with a minimum of 1 and one item ticked, the count is at or below the
            // minimum. Every box except those tracked as unticked is disabled, which locks the
            // ticked one while others can still be added.
            if (!DisableSelectedItems && (MinNoOfSelectedItems > 0) && (selectedContainers != null) &&
                (SelectedItems.Count <= MinNoOfSelectedItems))
            {
                Items.Cast<object>().Select(p => ItemContainerGenerator.ContainerFromItem(p) as Control)
                                          .Except(unselectedContainers).Cast<Control>().
                                           ToList().ForEach(
                                               p =>
                                                   { if (p != null) p.IsEnabled = false; });
            }
            else
            {
                // No limit applies, so every generated container is enabled again, undoing earlier
                // passes.
                Items.Cast<object>().Select(p => ItemContainerGenerator.ContainerFromItem(p) as Control)
                                     .Cast<Control>().ToList().ForEach(
                                         p =>
                                             { if (p != null) p.IsEnabled = true; });

                if (DisableSelectedItems && selectedContainers != null)
                {
                    selectedContainers.Select(p => p)
                                      .Except(exceptions).Cast<Control>().
                                       ToList().ForEach(p => p.IsEnabled = false);
                }
            }
        }

        /// <summary>
        /// Fills a brush property from a resource only when the property has no value yet.
        /// SetCurrentValue assigns it without making it a local value.
        /// </summary>
        private void SetDefaultBrush(DependencyProperty defaultBrushProperty, string defaultBrushName)
        {
            if (GetValue(defaultBrushProperty) != null)
            {
                return;
            }
            var defaultBrush = TryFindResource(defaultBrushName) as Brush;
            if (defaultBrush != null)
            {
                SetCurrentValue(defaultBrushProperty, defaultBrush);
            }
        }

        /// <summary>
        /// Resolves the resource, turns it into text and parses that back as a Color, so any
        /// resource whose text is a colour string works. The result is written without checking
        /// whether the property already has a value.
        /// </summary>
        private void SetDefaultColor(DependencyProperty defaultBrushProperty, string defaultBrushName)
        {
            var defaultBrushObject = TryFindResource(defaultBrushName);
            if (defaultBrushObject == null)
            {
                return;
            }
            var defaultBrush = ColorConverter.ConvertFromString(defaultBrushObject.ToString());
            if (defaultBrush != null)
            {
                SetCurrentValue(defaultBrushProperty, defaultBrush);
            }
        }

        /// <summary>
        /// Same pattern as SetDefaultBrush for styles. A style that was already set, or a resource
        /// that is missing or not a Style, leaves the property unchanged.
        /// </summary>
        private void SetDefaultStyle(DependencyProperty defaultStyleProperty, string defaultStyleName)
        {
            if (GetValue(defaultStyleProperty) != null)
            {
                return;
            }
            var defaultStyle = TryFindResource(defaultStyleName) as Style;
            if (defaultStyle != null)
            {
                SetCurrentValue(defaultStyleProperty, defaultStyle);
            }
        }

        /// <summary>
        /// Recolours the target while the drop-down is open. Defaults come from resources, and
        /// without both brushes nothing changes. The originals are saved only when none are saved
        /// yet, so a repeated call while open does not store the highlight colours as the
        /// originals.
        /// </summary>
        private void SetPlacementTargetColors()
        {
            if (!((bool) GetValue(IsDropDownOpenProperty)))
            {
                return;
            }
            var control = PlacementTarget as Control;
            if (control == null)
            {
                return;
            }
            const string defaultPlacementTargetBackgroundIfDropDownIsOpenResourceKey = "GARVEREN_BG_S16";
            const string defaultPlacementTargetForegroundIfDropDownIsOpenResourceKey = "GARVEREN_FG_S09";
            // Assing colors from ColorSheme to the dependency properties
            SetDefaultBrush(PlacementTargetBackgroundIfDropDownIsOpenProperty,
                            defaultPlacementTargetBackgroundIfDropDownIsOpenResourceKey);
            SetDefaultBrush(PlacementTargetForegroundIfDropDownIsOpenProperty,
                            defaultPlacementTargetForegroundIfDropDownIsOpenResourceKey);
            if ((PlacementTargetBackgroundIfDropDownIsOpen == null) ||
                (PlacementTargetForegroundIfDropDownIsOpen == null))
            {
                return;
            }
            if ((placementTargetBackground == null) && (placementTargetForeground == null))
            {
                placementTargetForeground = control.Foreground;
                placementTargetBackground = control.Background;
            }
            control.SetCurrentValue(BackgroundProperty, PlacementTargetBackgroundIfDropDownIsOpen);
            control.SetCurrentValue(ForegroundProperty, PlacementTargetForegroundIfDropDownIsOpen);
        }

        /// <summary>
        /// Copies a value onto the overlay's CLR property of the same name; if no such property
        /// exists, a NullReferenceException is thrown. Strings are IEnumerable, so they take the
        /// first branch unchanged. Visibility, bool and the display order enum are unboxed, a
        /// converter is set as it is, and anything else goes through Convert.ChangeType to the
        /// property type.
        /// </summary>
        private void SetProperty(DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            PropertyInfo propertyInfo =
                GetType().GetProperty(dependencyPropertyChangedEventArgs.Property.Name);
            if (propertyInfo == null)
            {
                throw new NullReferenceException();
            }
            var value = dependencyPropertyChangedEventArgs.NewValue as IEnumerable;
            if (value != null)
            {
                propertyInfo.SetValue(this, value, null);
            }
            else if (dependencyPropertyChangedEventArgs.NewValue is Visibility)
            {
                propertyInfo.SetValue(this, (Visibility) dependencyPropertyChangedEventArgs.NewValue, null);
            }
            else if (dependencyPropertyChangedEventArgs.NewValue is bool)
            {
                propertyInfo.SetValue(this, (bool) dependencyPropertyChangedEventArgs.NewValue, null);
            }
            else if (dependencyPropertyChangedEventArgs.NewValue is ItemsDisplayOrderType)
            {
                propertyInfo.SetValue(this, (ItemsDisplayOrderType)dependencyPropertyChangedEventArgs.NewValue, null);
            }
            else if (dependencyPropertyChangedEventArgs.NewValue is IValueConverter)
            {
                propertyInfo.SetValue(this, dependencyPropertyChangedEventArgs.NewValue, null);
            }
            else
            {
                propertyInfo.SetValue(this,
                                      Convert.ChangeType(dependencyPropertyChangedEventArgs.NewValue,
                                                         propertyInfo.PropertyType), null);
            }
        }

        #endregion

        #region Nested Type: DataGridEventEngager

        /// <summary>
        /// DataGridEventEngager
        /// </summary>
        private sealed class DataGridEventEngager
        {
            #region Fields

            /// <summary>
            /// The DataGrid carrying the attached properties. Its HeaderText is read each time a
            /// header opens the overlay.
            /// </summary>
            private readonly DependencyObject objectWithAttachedCommand;

            private readonly SelectionOverlay overlay;

            private readonly string routedEventName;

            /// <summary>
            /// Handler built by SetEventHandler. Until it is set, hooking and unhooking do nothing.
            /// </summary>
            private Delegate theDelegate;

            #endregion

            #region Constructors

            public DataGridEventEngager(System.Windows.Controls.DataGrid dataGrid, string routedEventName, SelectionOverlay overlay)
            {
                this.routedEventName = routedEventName;
                objectWithAttachedCommand = dataGrid;
                this.overlay = overlay;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Puts the handler on every column header currently in the tree. The handler is
            /// removed before it is added, so repeated calls from Loaded and from header
            /// regeneration never stack duplicates on one header. Returns the number of headers
            /// found.
            /// </summary>
            public int OnAddRoutedEvents(object sender)
            {
                int count = 0;
                var dataGrid = sender as System.Windows.Controls.DataGrid;
                if ((dataGrid != null) && !string.IsNullOrEmpty(routedEventName) && (theDelegate != null))
                {
                    foreach (DataGridColumn column in dataGrid.Columns)
                    {
                        DataGridColumnHeader columnHeader = GetColumnHeaderFromColumn(dataGrid, column);
                        if (columnHeader != null)
                        {
                            count++;
                            EventInfo eventInfo =
                                columnHeader.GetType().GetEvent(
                                    routedEventName,
                                    BindingFlags.Instance | BindingFlags.Public);
                            if (eventInfo != null)
                            {
                                eventInfo.RemoveEventHandler(columnHeader, theDelegate);
                                eventInfo.AddEventHandler(columnHeader, theDelegate);
                            }
                        }
                    }
                }
                return count;
            }

            /// <summary>
            /// Takes the handler off every header currently present; headers that are not realised
            /// are skipped.
            /// </summary>
            public void OnRemoveRoutedEvents(object sender)
            {
                var dataGrid = sender as System.Windows.Controls.DataGrid;
                if ((dataGrid != null) && !string.IsNullOrEmpty(routedEventName) && (theDelegate != null))
                {
                    foreach (DataGridColumn column in dataGrid.Columns)
                    {
                        DataGridColumnHeader columnHeader = GetColumnHeaderFromColumn(dataGrid, column);
                        if (columnHeader != null)
                        {
                            EventInfo eventInfo = columnHeader.GetType().GetEvent(routedEventName,
                                                                                  BindingFlags.Instance |
                                                                                  BindingFlags.Public);
                            if (eventInfo != null)
                            {
                                eventInfo.RemoveEventHandler(columnHeader, theDelegate);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// A loaded grid is hooked at once; otherwise hooking waits for Loaded. The handler is
            /// removed before it is added, so it is subscribed only once.
            /// </summary>
            public void PrepareDataGridHeaders(System.Windows.Controls.DataGrid dataGrid)
            {
                if (dataGrid.IsLoaded)
                {
                    OnDataGridLoaded(dataGrid, EventArgs.Empty);
                }
                else
                {
                    dataGrid.Loaded -= OnDataGridLoaded;
                    dataGrid.Loaded += OnDataGridLoaded;
                }
            }

            /// <summary>
            /// Binds OnEventRaisedOnDataGridHeader to the event's own handler type. Delegate
            /// creation lets its object and EventArgs parameters serve more specific handler types,
            /// such as mouse button handlers.
            /// </summary>
            public void SetEventHandler(EventInfo eventInfo)
            {
                if (eventInfo == null)
                {
                    throw new ArgumentNullException("eventInfo");
                }
                if (eventInfo.EventHandlerType == null)
                {
                    throw new ArgumentException("EventInfo.EventHandlerType is null");
                }
                theDelegate = Delegate.CreateDelegate(eventInfo.EventHandlerType, this,
                                                      GetType().GetMethod("OnEventRaisedOnDataGridHeader",
                                                                          BindingFlags.Instance | BindingFlags.NonPublic));
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Finds the header of a column among the headers under the grid's first header
            /// presenter, or under the whole grid when no presenter is found. It scans linearly for
            /// each column and returns null when the header is not realised.
            /// </summary>
            private DataGridColumnHeader GetColumnHeaderFromColumn(System.Windows.Controls.DataGrid dataGrid, DataGridColumn column)
            {
                DataGridColumnHeadersPresenter dataGridColumnHeadersPresenter =
                    dataGrid.FindFirstChildByType<DataGridColumnHeadersPresenter>();
                //It seems that the DataGridColumnHeadersPresenter when clicked, is changed. That's why we search for the newest DataGridColumnHeadersPresenter child in the DataGrid
                List<DataGridColumnHeader> columnHeaders =
                    dataGridColumnHeadersPresenter != null
                        ? dataGridColumnHeadersPresenter.GetChildsByType(new List<DataGridColumnHeader>())
                        : dataGrid.GetChildsByType(new List<DataGridColumnHeader>());

                foreach (DataGridColumnHeader columnHeader in columnHeaders)
                {
                    if (Equals(columnHeader.Column, column))
                    {
                        return columnHeader;
                    }
                }
                return null;
            }

            /// <summary>
            /// Header containers regenerated by the presenter are new objects without the handler,
            /// so every completed generation hooks all headers again.
            /// </summary>
            private void ItemContainerGeneratorOnStatusChanged(object sender, EventArgs eventArgs)
            {
                var dataGrid = objectWithAttachedCommand as System.Windows.Controls.DataGrid;
                var generator = sender as ItemContainerGenerator;
                if (dataGrid != null && (generator != null) &&
                    (generator.Status == GeneratorStatus.ContainersGenerated))
                {
                    OnAddRoutedEvents(dataGrid);
                }
            }

            /// <summary>
            /// Hooks the headers and watches the header presenter for regeneration. Loaded is
            /// unsubscribed only once a presenter was found, so a grid that loaded without one
            /// retries on its next Loaded.
            /// </summary>
            private void OnDataGridLoaded(object sender, EventArgs e)
            {
                var dataGrid = sender as System.Windows.Controls.DataGrid;
                if (dataGrid != null)
                {
                    OnAddRoutedEvents(dataGrid);
                    DataGridColumnHeadersPresenter dataGridColumnHeadersPresenter =
                        dataGrid.FindFirstChildByType<DataGridColumnHeadersPresenter>();
                    if (dataGridColumnHeadersPresenter != null)
                    {
                        dataGridColumnHeadersPresenter.ItemContainerGenerator.StatusChanged +=
                            ItemContainerGeneratorOnStatusChanged;
                        dataGrid.Loaded -= OnDataGridLoaded;
                    }
                }
            }

            /// <summary>
            /// Opens the overlay below the clicked header. Column-swap mode needs
            /// DisableSelectedItems, the Visibility path and the VisibilityToBooleanConverter. In
            /// that mode the header's column is stored as the item to replace and the list is
            /// sorted by DisplayProperty; otherwise columns appear in grid order by DisplayIndex.
            /// </summary>
            private void OnEventRaisedOnDataGridHeader(object sender, EventArgs args)
            {
                var dataGrid = objectWithAttachedCommand as System.Windows.Controls.DataGrid;
                if (overlay == null)
                {
                    throw new ArgumentNullException("Overlay");
                }
                if (dataGrid != null)
                {
                    var dataGridColumnHeader = sender as DataGridColumnHeader;
                    if (dataGridColumnHeader == null)
                    {
                        throw new ArgumentException("sender is not a DataGridColumnHeader");
                    }
                    // The anchor and the stored column are set before IsDropDownOpen, so the open
                    // callback colours this header and the swap state is ready for the first tick.
                    overlay.PlacementTarget = dataGridColumnHeader;
                    overlay.Visibility = Visibility.Visible;
                    bool displayIndexCanBeChanged = false;
                    if (overlay.DisableSelectedItems && overlay.ItemIsCheckedProperty == "Visibility" &&
                        overlay.ItemIsCheckedPropertyConverter is VisibilityToBooleanConverter)
                    {
                        AttachedProperties.SetReplacedItem(overlay, dataGridColumnHeader.Column);
                        displayIndexCanBeChanged = true;
                    }

                    string headerText = objectWithAttachedCommand.GetValue(HeaderTextProperty) as string;
                    if (!string.IsNullOrEmpty(headerText))
                    {
                        // Example: a grid HeaderText of columns with the header Price gives
                        // COLUMNS Price in swap mode, and COLUMNS otherwise. The upper-casing
                        // follows the current culture.
                        if (displayIndexCanBeChanged && dataGridColumnHeader.Content is string)
                        {
                            overlay.HeaderText = headerText.ToUpper() + " " + dataGridColumnHeader.Content;
                        }
                        else
                        {
                            overlay.HeaderText = headerText.ToUpper();
                        }
                    }
                    // The view is built from the grid's Columns only if none exists yet.
                    if (overlay.itemsSourceCollectionView == null)
                    {
                        overlay.itemsSourceCollectionView = CollectionViewSource.GetDefaultView(dataGrid.Columns);
                        overlay.ItemsSource = overlay.itemsSourceCollectionView;
                    }
                    // Old sorts and tracked containers are cleared before the new sort is added,
                    // so the two orders never combine.
                    overlay.ClearSortDescriptionsAndSelectedContainers();
                    if (displayIndexCanBeChanged)
                    {
                        overlay.itemsSourceCollectionView.SortDescriptions.Add(overlay.SortDisplayProperty);
                    }
                    else
                    {
                        overlay.itemsSourceCollectionView.SortDescriptions.Add(overlay.SortDisplayIndex);
                    }
                    overlay.SortDescriptionSet = displayIndexCanBeChanged;
                    overlay.IsDropDownOpen = true;
                }
            }

            #endregion
        }

        #endregion

        #region Nested Type: DependencyObjectEventEngager

        /// <summary>
        /// DependencyObjectEventEngager
        /// </summary>
        private sealed class DependencyObjectEventEngager
        {
            #region Fields

            /// <summary>
            /// The element carrying the attached properties. Its HeaderText and ItemsSource are
            /// read each time its event fires.
            /// </summary>
            private readonly DependencyObject objectWithAttachedCommand;

            private readonly SelectionOverlay overlay;

            private readonly string routedEventName;

            private Delegate theDelegate;

            #endregion

            #region Constructors

            public DependencyObjectEventEngager(DependencyObject sender, string routedEventName,
                                                SelectionOverlay overlay)
            {
                this.routedEventName = routedEventName;
                objectWithAttachedCommand = sender;
                this.overlay = overlay;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Adds the handler to the sender's named event without removing it first. Returns 1
            /// when the event exists, else 0.
            /// </summary>
            public int OnAddRoutedEvents(object sender)
            {
                int count = 0;
                if (sender != null && !string.IsNullOrEmpty(routedEventName) && (theDelegate != null))
                {
                    EventInfo eventInfo = sender.GetType().GetEvent(routedEventName,
                                                                    BindingFlags.Instance | BindingFlags.Public);
                    if (eventInfo != null)
                    {
                        eventInfo.AddEventHandler(sender, theDelegate);
                        count++;
                    }
                }
                return count;
            }

            public void OnRemoveRoutedEvents(object sender)
            {
                if ((sender != null) && !string.IsNullOrEmpty(routedEventName) && (theDelegate != null))
                {
                    EventInfo eventInfo = sender.GetType().GetEvent(routedEventName,
                                                                    BindingFlags.Instance | BindingFlags.Public);
                    if (eventInfo != null)
                    {
                        eventInfo.RemoveEventHandler(sender, theDelegate);
                    }
                }
            }

            /// <summary>
            /// Binds OnEventRaised to the event's handler type in the same way as the grid engager.
            /// </summary>
            public void SetEventHandler(EventInfo eventInfo)
            {
                if (eventInfo == null)
                {
                    throw new ArgumentNullException("eventInfo");
                }
                if (eventInfo.EventHandlerType == null)
                {
                    throw new ArgumentException("EventInfo.EventHandlerType is null");
                }
                theDelegate = Delegate.CreateDelegate(eventInfo.EventHandlerType, this,
                                                      GetType().GetMethod("OnEventRaised",
                                                                          BindingFlags.Instance | BindingFlags.NonPublic));
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Opens the overlay at the element that raised the event. The view comes from the
            /// owner's attached ItemsSource if the overlay has none. A DataGridColumn source is
            /// sorted by DisplayIndex; for any other source only the field is repointed at its
            /// default view, with no sort and no change to ItemsSource.
            /// </summary>
            private void OnEventRaised(object sender, EventArgs args)
            {
                if (overlay == null)
                {
                    throw new ArgumentNullException("Overlay");
                }
                // A sender that is not a FrameworkElement leaves PlacementTarget null, so no
                // colours are applied on opening.
                overlay.PlacementTarget = sender as FrameworkElement;
                overlay.Visibility = Visibility.Visible;
                string headerText = objectWithAttachedCommand.GetValue(HeaderTextProperty) as string;
                if (!string.IsNullOrEmpty(headerText))
                {
                    overlay.HeaderText = headerText.ToUpper();
                }
                object itemsSource = objectWithAttachedCommand.GetValue(ItemsSourceProperty);
                if (overlay.itemsSourceCollectionView == null)
                {
                    overlay.itemsSourceCollectionView = CollectionViewSource.GetDefaultView(itemsSource);
                    overlay.ItemsSource = overlay.itemsSourceCollectionView;
                }
                overlay.ClearSortDescriptionsAndSelectedContainers();
                if (itemsSource is IEnumerable<DataGridColumn>)
                {
                    overlay.itemsSourceCollectionView.SortDescriptions.Add(overlay.SortDisplayIndex);
                }
                else
                {
                    overlay.itemsSourceCollectionView = CollectionViewSource.GetDefaultView(itemsSource);
                }
                overlay.SortDescriptionSet = false;
                overlay.IsDropDownOpen = true;
            }

            #endregion
        }

        #endregion
    }
}

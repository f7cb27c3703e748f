using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// An extended listbox with two states, single item and multiple items in a expander.
    /// When the ListboxItem is clicked out of the expander it will be deleted!
    /// <para>Supportet Styles:</para>
    /// <para>DefaultStyle, ListboxItemRemoveButtonStyle, ExpanderHeaderTextStyle, HeaderTextStyle</para>
    ///</summary>
    [TemplatePart(Name = "PART_Expander", Type = typeof (Expander))]
    [TemplatePart(Name = "PART_ItemsScrollViewer", Type = typeof (ScrollViewer))]
    [Obsolete("This will be removed in GARVEREN 4.0. Use SelectionOverview instead.")]
    public class SelectionOverviewListbox : ListBox
    {
        private static readonly DependencyProperty HeaderDataContextProperty;
        private static readonly DependencyProperty HeaderStyleProperty;
        private static readonly DependencyProperty IsSingleItemProperty;
        private static readonly DependencyProperty ItemsCountProperty;
        private static readonly DependencyProperty MaxSelectionValueReachedProperty;

        private Expander PART_Expander;
        private ScrollViewer PART_ItemsScrollViewer;

        /// <summary>
        /// Dependency-property to set the margin for the items container
        /// </summary>
        public static readonly DependencyProperty ItemsContainerMarginProperty;

        /// <summary>
        /// Dependency-property to define the number of visible itemsin the Listbox, default 10
        /// </summary>        
        public static readonly DependencyProperty NumberOfVisibleItemsProperty;

        /// <summary>
        /// Dependency-property to define the height(in pixel) of the ListBoxItems, default 24
        /// </summary>        
        public static readonly DependencyProperty ItemHeightProperty;

        /// <summary>
        /// Dependency-property to set the TextStyle for header
        /// </summary>
        public static readonly DependencyProperty ExpanderHeaderTextStyleProperty;

        /// <summary>
        /// Dependency-property to set the default behaviour for expansion
        /// </summary>
        public static readonly DependencyProperty ExpansionDefaultStateProperty;

        /// <summary>
        /// Dependency-property to set the TextStyle for header
        /// </summary>
        public static readonly DependencyProperty HeaderTextStyleProperty;

        /// <summary>
        /// Dependency-property to control the visibility of the Max/Act count label
        /// </summary>        
        public static readonly DependencyProperty MaxToActualItemCountInformationVisibleProperty;

        /// <summary>
        /// Dependency-property to set the maxinum number of items
        /// </summary>
        public static readonly DependencyProperty MaxListItemsCountProperty;

        /// <summary>
        /// Gets or sets the Dependency-property to set the TextStyle for the selected items in expander
        /// </summary>
        public Style ExpanderHeaderTextStyle
        {
            get { return (Style) GetValue(ExpanderHeaderTextStyleProperty); }
            set { SetValue(ExpanderHeaderTextStyleProperty, value); }
        }

        /// <summary>
        ///  Gets or sets the Dependency-property to set the default behaviour for expansion
        /// </summary>
        public bool ExpansionDefaultState
        {
            get { return (bool) GetValue(ExpansionDefaultStateProperty); }
            set { SetValue(ExpansionDefaultStateProperty, value); }
        }

        /// <summary>
        ///  Gets or sets the Dependency-property to set the TextStyle for the header
        /// </summary>
        public Style HeaderTextStyle
        {
            get { return (Style) GetValue(HeaderTextStyleProperty); }
            set { SetValue(HeaderTextStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Dependency-property to define the height(in pixel) of the ListBoxItems, default 24
        /// </summary>
        public double ItemHeight
        {
            get { return (double) GetValue(ItemHeightProperty); }
            set { SetValue(ItemHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margin for the items container inside
        /// </summary>
        public Thickness ItemsContainerMargin
        {
            get { return (Thickness)GetValue(ItemsContainerMarginProperty); }
            set { SetValue(ItemsContainerMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Dependency-property to set the maxinum number of items
        /// </summary>
        public int MaxListItemsCount
        {
            get { return (int) GetValue(MaxListItemsCountProperty); }
            set { SetValue(MaxListItemsCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Dependency-property to control the visibility of the Max/Act count label
        /// </summary>
        public bool MaxToActualItemCountInformationVisible
        {
            get { return (bool) GetValue(MaxToActualItemCountInformationVisibleProperty); }
            set { SetValue(MaxToActualItemCountInformationVisibleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Dependency-property to define the number of visible itemsin the Listbox, default 10
        /// </summary>
        public int NumberOfVisibleItems
        {
            get { return (int) GetValue(NumberOfVisibleItemsProperty); }
            set { SetValue(NumberOfVisibleItemsProperty, value); }
        }

        /// <summary>
        /// Initializes static members of the <see cref="SelectionOverviewListbox"/> class.
        /// </summary>
        static SelectionOverviewListbox()
        {
            HeaderDataContextProperty = DependencyProperty.Register(
                "HeaderDataContext",
                typeof(object),
                typeof(SelectionOverviewListbox),
                new PropertyMetadata((PropertyChangedCallback)null));

            HeaderStyleProperty = DependencyProperty.Register(
                "HeaderStyle",
                typeof (Style),
                typeof (SelectionOverviewListbox),
                new PropertyMetadata((object)null));

            IsSingleItemProperty = DependencyProperty.Register(
                "IsSingleItem",
                typeof (bool),
                typeof (SelectionOverviewListbox),
                new PropertyMetadata(false));

            ItemsCountProperty = DependencyProperty.Register(
                "ItemsCount",
                typeof (int),
                typeof (SelectionOverviewListbox),
                new PropertyMetadata(0));

            MaxSelectionValueReachedProperty = DependencyProperty.Register(
                "MaxSelectionValueReached",
                typeof (bool),
                typeof (SelectionOverviewListbox),
                new PropertyMetadata(false));

            ItemsContainerMarginProperty = DependencyProperty.Register(
                "ItemsContainerMargin",
                typeof(Thickness),
                typeof(SelectionOverviewListbox),
                new PropertyMetadata(default(Thickness)));
                
            NumberOfVisibleItemsProperty = DependencyProperty.Register(
                "NumberOfVisibleItems",
                typeof(int),
                typeof(SelectionOverviewListbox),
                new PropertyMetadata(10, NumberOfVisibleItemsPropertyChangedCallback));
                                
            ItemHeightProperty = DependencyProperty.Register(
                "ItemHeight",
                typeof(double),
                typeof(SelectionOverviewListbox),
                new PropertyMetadata(24.0, ItemHeightPropertyChangedCallback));

            ExpanderHeaderTextStyleProperty = DependencyProperty.Register(
                "ExpanderHeaderTextStyle", 
                typeof(Style), 
                typeof(SelectionOverviewListbox),
                new PropertyMetadata((object)null));

            ExpansionDefaultStateProperty = DependencyProperty.Register(
                "ExpansionDefaultState",
                typeof(bool),
                typeof(SelectionOverviewListbox),
                new PropertyMetadata(false));

            HeaderTextStyleProperty = DependencyProperty.Register(
                "HeaderTextStyle",
                typeof(Style),
                typeof(SelectionOverviewListbox),
                new PropertyMetadata((object)null));

            MaxToActualItemCountInformationVisibleProperty = DependencyProperty.Register(
                "MaxToActualItemCountInformationVisible", 
                typeof(bool), 
                typeof(SelectionOverviewListbox), 
                new PropertyMetadata(true));

            MaxListItemsCountProperty = DependencyProperty.Register(
                "MaxListItemsCount", 
                typeof(int), 
                typeof(SelectionOverviewListbox), 
                new PropertyMetadata(0, ReevaluateMaxSelectionValueReached));

            DefaultStyleKeyProperty.OverrideMetadata(typeof (SelectionOverviewListbox), new FrameworkPropertyMetadata(typeof (SelectionOverviewListbox)));
        }       

        /// <summary>
        /// Looks up the template parts and initializes the state of the control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_Expander = (Expander)GetTemplateChild("PART_Expander");
            if (PART_Expander == null)
            {
                throw new NullReferenceException("PART_Expander");
            }

            PART_Expander.Loaded += PartExpanderOnLoaded;

            PART_ItemsScrollViewer = (ScrollViewer)GetTemplateChild("PART_ItemsScrollViewer");
            if (PART_ItemsScrollViewer == null)
            {
                throw new NullReferenceException("PART_ItemsScrollViewer");
            }

            ((INotifyCollectionChanged)Items).CollectionChanged += PartListBoxOnCollectionChanged;

            if (NumberOfVisibleItems > 0 && ItemHeight > 0)
            {
                PART_ItemsScrollViewer.MaxHeight = GetListBoxMaxHeight(this);
            }

            PartListBoxOnCollectionChanged(this, null);
        }

        /// <summary>
        /// Detaches the event handlers from the container item.
        /// </summary>
        /// <param name="element">The container element.</param>
        /// <param name="item">The item.</param>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);

            var container = element as ListBoxItem;
            if (container == null)
            {
                return;
            }

            container.PreviewMouseLeftButtonUp -= ContainerOnMouseLeftButtonUp;
            container.PreviewMouseMove -= ContainerOnPreviewMouseMove;
            container.KeyUp -= ContainerOnKeyUp;
        }

        /// <summary>
        /// Attaches the event handlers to the container item.
        /// </summary>
        /// <param name="element">The container element.</param>
        /// <param name="item">The item.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            var container = element as ListBoxItem;
            if (container == null)
            {
                return;
            }

            container.PreviewMouseLeftButtonUp += ContainerOnMouseLeftButtonUp;
            container.PreviewMouseMove += ContainerOnPreviewMouseMove;
            container.KeyUp += ContainerOnKeyUp;
        }

        /// <summary>
        /// Gets the _header data context.
        /// </summary>
        internal object HeaderDataContext
        {
            get { return GetValue(HeaderDataContextProperty); }
            set { SetValue(HeaderDataContextProperty, value); }
        }

        /// <summary>
        /// Gets the header style event.
        /// </summary>
        internal Style HeaderStyle
        {
            get { return (Style) GetValue(HeaderStyleProperty); }
            set { SetValue(HeaderStyleProperty, value); }
        }

        /// <summary>
        /// Gets the is single item in list event.
        /// </summary>
        internal bool IsSingleItem
        {
            get { return (bool) GetValue(IsSingleItemProperty); }
            set { SetValue(IsSingleItemProperty, value); }
        }

        /// <summary>
        /// Gets the item count event.
        /// </summary>
        internal int ItemsCount
        {
            get { return (int) GetValue(ItemsCountProperty); }
            set { SetValue(ItemsCountProperty, value); }
        }

        /// <summary>
        /// Gets the reached the maximum count of selected items event.
        /// </summary>
        internal bool MaxSelectionValueReached
        {
            get { return (bool) GetValue(MaxSelectionValueReachedProperty); }
            set { SetValue(MaxSelectionValueReachedProperty, value); }
        }

        /// <summary>
        /// Calculates the maximum height of the scroll-viewer-part.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private static double GetListBoxMaxHeight (SelectionOverviewListbox control)
        {
            return control.ItemHeight * control.NumberOfVisibleItems + control.PART_ItemsScrollViewer.Padding.Top + control.PART_ItemsScrollViewer.Padding.Bottom;
        }

        /// <summary>
        /// Callback for handling value changes of ItemHeight
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="dependencyPropertyChangedEventArgs"></param>
        private static void ItemHeightPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var control = dependencyObject as SelectionOverviewListbox;
            if (control != null && control.NumberOfVisibleItems > 0 && control.ItemHeight > 0 && control.PART_Expander != null)
            {
                control.PART_ItemsScrollViewer.MaxHeight = GetListBoxMaxHeight(control);
            }
        }

        /// <summary>
        /// Callback for handling value changes of NumberOfVisibleItems
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        private static void NumberOfVisibleItemsPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var control = dependencyObject as SelectionOverviewListbox;
            if (control != null && control.NumberOfVisibleItems > 0 && control.ItemHeight > 0 && control.PART_Expander != null)
            {
                control.PART_ItemsScrollViewer.MaxHeight = GetListBoxMaxHeight(control);
            }
        }

        private static void ReevaluateMaxSelectionValueReached(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var control = dependencyObject as SelectionOverviewListbox;
            if (control != null && control.PART_Expander != null)
            {
                control.PartListBoxOnCollectionChanged(null, null);
            }
        }
                
        /// <summary>
        /// Modifies the Setter of the MaxToActualItemCountInformationVisible property
        /// </summary>
        /// <param name="newValue">The new value for the property</param>
        private void ChangeMaxToActualItemCountInformationVisible(bool newValue)
        {
            SetCurrentValue(MaxToActualItemCountInformationVisibleProperty, newValue);
        }

        /// <summary>
        /// Callback when an key pressed on the container item.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs" /> instance containing the event data.</param>
        private void ContainerOnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space || e.Key == Key.Return)
            {
                RemoveItem(sender);
            }
        }

        /// <summary>
        /// Callback when the container item is clicked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="mouseButtonEventArgs">The <see cref="MouseButtonEventArgs" /> instance containing the event data.</param>
        private void ContainerOnMouseLeftButtonUp(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            RemoveItem(sender);
        }

        /// <summary>
        /// Handles the mouse move of the Control-Elements with bubble-up strategy
        /// This method is an explicit implementation of the mouse handling for WPF control templates.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseEventArgs" /> instance containing the event data.</param>
        private void ContainerOnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var container = sender as ListBoxItem;
            if (container == null)
            {
                return;
            }

            // Ensure that if mouse capture has been taken, it gets released
            // The mouse click does not bubble up through the item and the capture is not released
            // in this case
            if (container.IsMouseCaptureWithin)
            {
                Mouse.Captured.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Callback for the loaded event of the part expander.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs">RoutedEventArgs</see> instance containing the event data.</param>
        private void PartExpanderOnLoaded(object sender, RoutedEventArgs e)
        {
            var partExpander = sender as Expander;
            if (partExpander == null)
            {
                return;
            }

            var headerPresenter = partExpander.FindFirstChildByType<ContentPresenter>();
            if (headerPresenter == null)
            {
                return;
            }

            headerPresenter.HorizontalAlignment = HorizontalAlignment.Stretch;
        }

        /// <summary>
        /// Callback when the collection has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="notifyCollectionChangedEventArgs">The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
        private void PartListBoxOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (Items == null)
            {
                ItemsCount = 0;
                IsSingleItem = false;
                HeaderDataContext = null;
                MaxSelectionValueReached = false;
                ChangeMaxToActualItemCountInformationVisible(false);

                return;
            }

            ItemsCount = Items.Count;
            if (MaxListItemsCount > 0)
            {
                MaxSelectionValueReached = MaxListItemsCount <= ItemsCount;
                if (ItemsCount > 0)
                {
                    InvalidateProperty(MaxToActualItemCountInformationVisibleProperty);
                }
            }
            else
            {
                MaxSelectionValueReached = false;
                ChangeMaxToActualItemCountInformationVisible(false);
            }
            
            if (ItemsCount == 0)
            {
                ItemsCount = 0;
                IsSingleItem = false;
                HeaderDataContext = null;
                MaxSelectionValueReached = false;
                ChangeMaxToActualItemCountInformationVisible(false);
            }
            else if (ItemsCount == 1)
            {
                IsSingleItem = true;
                PART_Expander.IsExpanded = false;
                HeaderDataContext = Items.GetItemAt(0);
                HeaderStyle = HeaderTextStyle;
            }
            else
            {
                IsSingleItem = false;
                HeaderDataContext = Items;

                if (!ExpansionDefaultState)
                {
                    PART_Expander.IsExpanded = false;
                }

                HeaderStyle = ExpanderHeaderTextStyle;
            }
        }

        private void RemoveItem(object item)
        {
            var container = item as ListBoxItem;
            if (container == null)
            {
                return;
            }

            var list = ItemsSource as IList;
            if (list == null)
            {
                return;
            }

            list.Remove(container.Content);          
            if (list.Count != 1)
            {
                PART_Expander.IsExpanded = ExpansionDefaultState;
            }
        }

        /// <summary>
        /// Sets the default style.
        /// </summary>
        /// <param name="defaultStyleProperty">The default style property.</param>
        /// <param name="defaultStyleName">Default name of the style.</param>
        private void SetDefaultStyle(DependencyProperty defaultStyleProperty, string defaultStyleName)
        {
            if (GetValue(defaultStyleProperty) != null)
            {
                return;
            }
            
            var baseStyle = TryFindResource(defaultStyleName) as Style;
            if (baseStyle != null)
            {
                SetCurrentValue(defaultStyleProperty, baseStyle);
            }
        }
    }
}

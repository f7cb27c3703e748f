using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Represents a selection control which displays selected items and provides the possibility to remove single entries.
    /// </summary>
    public class SelectionOverview : MultiSelector
    {
        /// <summary>
        /// GARVEREN-private, internal item margin property to determine the exact height of the entire picked items group.
        /// </summary>
        private static readonly DependencyProperty itemsPanelMarginProperty =
            DependencyProperty.Register(
                "itemsPanelMargin",
                typeof(Thickness),
                typeof(SelectionOverview),
                new PropertyMetadata(default(Thickness), null, OnCoerceItemsPanelMargin));

        /// <summary>
        ///     Identifies the <see cref="MaxFlyoutHeight" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxFlyoutHeightProperty =
            DependencyProperty.Register(
                "MaxFlyoutHeight",
                typeof(double),
                typeof(SelectionOverview),
                new PropertyMetadata(0.0, null, OnCoerceMaxFlyoutHeight));

        /// <summary>
        ///     GARVEREN-private, internal item height property to compute correct opening height of the pick flyout contents since the
        ///     total height of a single item may differ.
        /// </summary>
        private static readonly DependencyProperty itemHeightProperty =
            DependencyProperty.Register(
                "itemHeight",
                typeof(double),
                typeof(SelectionOverview),
                new PropertyMetadata(24.0, OnItemHeightPropertyChanged));

        /// <summary>
        ///     Identifies the <see cref="RemoveItemClick" /> routed event.
        /// </summary>
        public static readonly RoutedEvent RemoveItemClickEvent =
            EventManager.RegisterRoutedEvent(
                "RemoveItemClick",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(SelectionOverview));

        /// <summary>
        ///     Identifies the <see cref="VisibleItemCount" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisibleItemCountProperty =
            DependencyProperty.Register(
                "VisibleItemCount",
                typeof(int),
                typeof(SelectionOverview),
                new PropertyMetadata(10, OnVisibleItemCountChanged));

        /// <summary>
        ///     Identifies the <see cref="AllowExpansion" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowExpansionProperty =
            DependencyProperty.Register(
                "AllowExpansion",
                typeof(bool),
                typeof(SelectionOverview),
                new PropertyMetadata(true, OnAllowExpansionChanged));

        /// <summary>
        ///     Identifies the <see cref="IsSelectionCountInformationVisible" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectionCountInformationVisibleProperty =
            DependencyProperty.Register(
                "IsSelectionCountInformationVisible",
                typeof(bool),
                typeof(SelectionOverview),
                new PropertyMetadata(true));

        /// <summary>
        ///     Identifies the <see cref="IsExpanded" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register(
                "IsExpanded",
                typeof(bool),
                typeof(SelectionOverview),
                new PropertyMetadata(false, null, OnCoerceIsExpanded));

        /// <summary>
        ///     Identifies the <see cref="MaxSelectionCount" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxSelectionCountProperty =
            DependencyProperty.Register(
                "MaxSelectionCount",
                typeof(int),
                typeof(SelectionOverview),
                new PropertyMetadata(0));

        /// <summary>
        ///     Identifies the <see cref="MultiSelectionHeaderTemplate" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MultiSelectionHeaderTemplateProperty =
            DependencyProperty.Register(
                "MultiSelectionHeaderTemplate",
                typeof(DataTemplate),
                typeof(SelectionOverview),
                new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="SingleSelectionHeaderTemplate" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty SingleSelectionHeaderTemplateProperty =
            DependencyProperty.Register(
                "SingleSelectionHeaderTemplate",
                typeof(DataTemplate),
                typeof(SelectionOverview),
                new PropertyMetadata(null));

        private const string StateNone = "None";

        private const string StateSelected = "Selected";

        private IReadOnlyList<VisualStateGroup> visualStateGroups;

        static SelectionOverview()
        {
            var ownerType = typeof(SelectionOverview);
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                ownerType,
                new FrameworkPropertyMetadata(typeof(SelectionOverview)));
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SelectionOverview" /> class.
        /// </summary>
        public SelectionOverview()
        {
            AddHandler(RemoveItemClickEvent, new RoutedEventHandler(OnItemClick));
        }

        /// <summary>
        ///     Occurs when a single item is removed through the overview.
        /// </summary>
        public event RoutedEventHandler RemoveItemClick
        {
            add
            {
                AddHandler(RemoveItemClickEvent, value);
            }

            remove
            {
                RemoveHandler(RemoveItemClickEvent, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether expansion of the control if more than one entry exists is allowed.
        /// </summary>
        public bool AllowExpansion
        {
            get
            {
                return (bool)GetValue(AllowExpansionProperty);
            }

            set
            {
                SetValue(AllowExpansionProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the flyout is expanded and shows the selected items.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return (bool)GetValue(IsExpandedProperty);
            }

            set
            {
                SetValue(IsExpandedProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether currently selected items and highest possible amount of selectable item are
        ///     highlighted.
        /// </summary>
        public bool IsSelectionCountInformationVisible
        {
            get
            {
                return (bool)GetValue(IsSelectionCountInformationVisibleProperty);
            }

            set
            {
                SetValue(IsSelectionCountInformationVisibleProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the preferred max height of the flyout that displayed the expanded selection.
        /// </summary>
        public double MaxFlyoutHeight
        {
            get
            {
                return (double)GetValue(MaxFlyoutHeightProperty);
            }

            set
            {
                SetValue(MaxFlyoutHeightProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the maximum number of selectable items.
        /// </summary>
        public int MaxSelectionCount
        {
            get
            {
                return (int)GetValue(MaxSelectionCountProperty);
            }

            set
            {
                SetValue(MaxSelectionCountProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the template that is applied to the header panel in multiple selection mode.
        /// </summary>
        public DataTemplate MultiSelectionHeaderTemplate
        {
            get
            {
                return (DataTemplate)GetValue(MultiSelectionHeaderTemplateProperty);
            }

            set
            {
                SetValue(MultiSelectionHeaderTemplateProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the template that is applied to the header panel in single selection mode.
        /// </summary>
        public DataTemplate SingleSelectionHeaderTemplate
        {
            get
            {
                return (DataTemplate)GetValue(SingleSelectionHeaderTemplateProperty);
            }

            set
            {
                SetValue(SingleSelectionHeaderTemplateProperty, value);
            }
        }

        /// <summary>Gets or sets the number of items that are visible in opened (expanded) selection range.</summary>
        public int VisibleItemCount
        {
            get
            {
                return (int)GetValue(VisibleItemCountProperty);
            }

            set
            {
                SetValue(VisibleItemCountProperty, value);
            }
        }

        /// <summary>
        ///     applies the template and hooks the event handlers for expansion and selection changed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ((INotifyCollectionChanged)Items).CollectionChanged += OnCollectionChanged;

            // simulate CollectionChanged event once for correct initial view
            OnCollectionChanged(this, null);

            var childCount = VisualTreeHelper.GetChildrenCount(this);
            if (childCount > 0)
            {
                var template = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;

                if (template != null)
                {
                    visualStateGroups = VisualStateManager.GetVisualStateGroups(template) as IReadOnlyList<VisualStateGroup>;
                }
            }

            CoerceValue(MaxFlyoutHeightProperty);
        }

        /// <summary>
        ///     Returns a <see cref="SelectionOverviewItem" /> which is used as container for the items source.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new SelectionOverviewItem();
        }

        /// <summary>
        ///     Determines whether the specified item is (or is eligible to be) its own container.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is SelectionOverviewItem;
        }

        /// <summary>
        ///     Invoked when the panel that is used to hold generated items changes. The default implementation calls the
        ///     <see cref="M:System.Windows.Controls.ItemCollection.InitializePanel(System.Windows.Controls.Panel)" /> method.
        /// </summary>
        /// <param name="oldItemsPanel">
        ///     The previous <see cref="T:System.Windows.Controls.ItemsPanelTemplate" /> that is used to create the
        ///     panel.
        /// </param>
        /// <param name="newItemsPanel">The new <see cref="T:System.Windows.Controls.ItemsPanelTemplate" /> that is used to create the panel.</param>
        protected override void OnItemsPanelChanged(ItemsPanelTemplate oldItemsPanel, ItemsPanelTemplate newItemsPanel)
        {
            base.OnItemsPanelChanged(oldItemsPanel, newItemsPanel);

            CoerceValue(itemsPanelMarginProperty);
        }

        /// <summary>
        ///     Prepares the specified element to display the specified item.
        /// </summary>
        /// <param name="element">The element that is used to display the specified item.</param>
        /// <param name="item">The specified item to display.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            var height = element.GetValue(HeightProperty);

            if (height is double)
            {
                var itemHeight = (double)height;
                SetValue(itemHeightProperty, itemHeight);
            }

            element.SetValue(Selector.IsSelectedProperty, true);
        }

        /// <summary>
        ///     Invoked when <see cref="P:Ixtera.GARVEREN.Controls.SelectionOverview.AllowExpansion" /> changed.
        /// </summary>
        private static void OnAllowExpansionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(IsExpandedProperty);
        }

        private static object OnCoerceIsExpanded(DependencyObject d, object basevalue)
        {
            var overview = d as SelectionOverview;

            if (overview != null)
            {
                if (overview.Items.Count < 2 || !overview.AllowExpansion)
                {
                    basevalue = false;
                }
            }

            return basevalue;
        }

        private static object OnCoerceItemsPanelMargin(DependencyObject d, object basevalue)
        {
            var template = d.GetValue(ItemsControl.ItemsPanelProperty) as ItemsPanelTemplate;

            var itemsPanel = template?.LoadContent() as Panel;

            if (itemsPanel != null)
            {
                basevalue = itemsPanel.Margin;
            }

            return basevalue;
        }

        private static object OnCoerceMaxFlyoutHeight(DependencyObject d, object basevalue)
        {
            var value = (double)basevalue;

            if (value <= 0)
            {
                var itemHeight = (double)d.GetValue(itemHeightProperty);
                var itemCount = (int)d.GetValue(VisibleItemCountProperty);
                var panelMargin = (Thickness)d.GetValue(itemsPanelMarginProperty);

                basevalue = itemCount * itemHeight + panelMargin.Top + panelMargin.Bottom;
            }

            return basevalue;
        }

        /// <summary>
        ///     Invoked when a item height changed in computation or is coerced directly by developers.
        /// </summary>
        private static void OnItemHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(MaxFlyoutHeightProperty);
        }

        private static void OnVisibleItemCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(MaxFlyoutHeightProperty);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            UpdateVisualState();
            CoerceValue(IsExpandedProperty);
            SelectAll();
        }

        /// <summary>
        ///     Invoked when the remove button (inside an overview entry) is pressed.
        /// </summary>
        private void OnItemClick(object sender, RoutedEventArgs e)
        {
            var originalItem = e.OriginalSource as SelectionOverviewItem;

            if (originalItem != null && e.RoutedEvent == RemoveItemClickEvent)
            {
                RemoveItem(originalItem);
            }
        }

        private void RemoveItem(object item)
        {
            var el = item as SelectionOverviewItem;

            if (el == null)
            {
                return;
            }

            var items = ItemsSource as IList;

            if (items != null)
            {
                items.Remove(el.Content);
            }
        }

        private void UpdateVisualState()
        {
            var currentState = visualStateGroups?.Select(it => it.CurrentState?.Name).FirstOrDefault();

            if (Items.Count == 0)
            {
                VisualStateManager.GoToState(this, StateNone, currentState != StateNone);
            }
            else
            {
                VisualStateManager.GoToState(this, StateSelected, currentState == StateNone);
            }
        }
    }
}

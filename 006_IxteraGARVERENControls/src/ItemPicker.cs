/*
 * A WPF control that lets the user move items between a list of remaining items and a list of
 * selected items, and that can also run as a modal dialog. Every object of AvailableItems is
 * wrapped in an ItemPickerItem kept in sourceList, and the IsSelected and Order values of those
 * wrappers are the working state. UpdateSelectedItems copies that state into SelectedItems and
 * rebuilds both collection views, while outside edits of SelectedItems flow back through
 * OnSelectedItemsChanged. The commands act on the marked items, which come from the selections of
 * the two template parts. The isRefreshDefered flag, set by DeferRefreshDisposable, mutes the
 * feedback handlers while a batch of changes runs.
 */
using Ixtera.GARVEREN.Collections;
using Ixtera.GARVEREN.Commands;
using DelegateCommandBase = Ixtera.GARVEREN.Commands.DelegateCommand;
using Ixtera.GARVEREN.Extensions;
using Ixtera.GARVEREN.Extensions.Wpf;
using Ixtera.GARVEREN.ServiceLocation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Ixtera.GARVEREN.Controls.Resources;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Represents a template based item picker control that allows the user to select one or more values
    ///     from a list that supports sorting, filtering and paging.
    /// </summary>
    [TemplatePart(Name = PartNameAvailableItemsSelector, Type = typeof(MultiSelector))]
    [TemplatePart(Name = PartNameSelectedItemsSelector, Type = typeof(MultiSelector))]
    [Export(typeof(IItemPicker))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ItemPicker : Control, IItemPicker, IContentDialogContext, IDialogContext, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Template part whose selection becomes MarkedRemainingItems in OnApplyTemplate; the
        /// select command works on those marked items.
        /// </summary>
        private const string PartNameAvailableItemsSelector = "PART_RemainingItems";
        /// <summary>
        /// Template part whose selection becomes MarkedSelectedItems; the unselect and move
        /// commands work on those marked items.
        /// </summary>
        private const string PartNameSelectedItemsSelector = "PART_SelectedItems";

        /// <summary>
        /// Read-only key, so only this class can assign the double-click command; the constructor
        /// sets it once.
        /// </summary>
        private static readonly DependencyPropertyKey itemDoubleClickCommandPropertyKey = DependencyProperty.RegisterReadOnly("ItemDoubleClickCommand",
            typeof(ICommand),
            typeof(ItemPicker),
            new PropertyMetadata(default(ICommand)));

        /// <summary>
        /// Public identifier for bindings; writes must go through
        /// itemDoubleClickCommandPropertyKey.
        /// </summary>
        public static readonly DependencyProperty ItemDoubleClickCommandProperty = itemDoubleClickCommandPropertyKey.DependencyProperty;

        /// <summary>
        ///     Identifies the <see cref="MarkAllCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkAllCommandProperty = DependencyProperty.Register("MarkAllCommand",
            typeof(ICommand),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="MarkAllCommandTooltip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkAllCommandTooltipProperty = DependencyProperty.Register("MarkAllCommandTooltip",
            typeof(String),
            typeof(ItemPicker),
            new PropertyMetadata(String.Empty));

        /// <summary>
        ///     Identifies the <see cref="MarkedRemainingItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkedRemainingItemsProperty =
            DependencyProperty.Register("MarkedRemainingItems",
                typeof(IList),
                typeof(ItemPicker),
                new PropertyMetadata(null));        

        /// <summary>
        /// Read-only key for SelectedItems. OnSelectedItemsChanged moves the CollectionChanged
        /// subscription from the old list to the new one whenever the instance is replaced.
        /// </summary>
        private static readonly DependencyPropertyKey selectedItemsPropertyKey = DependencyProperty.RegisterReadOnly("SelectedItems",
            typeof(IList),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnSelectedItemsChanged));

        /// <summary>
        ///     Identifies the <see cref="SelectedItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = selectedItemsPropertyKey.DependencyProperty;

        /// <summary>
        ///     Identifies the <see cref="UnmarkAllCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnmarkAllCommandProperty = DependencyProperty.Register("UnmarkAllCommand",
            typeof(ICommand),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="UnmarkAllCommandTooltip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UnmarkAllCommandTooltipProperty = DependencyProperty.Register("UnmarkAllCommandTooltip",
            typeof(String),
            typeof(ItemPicker),
            new PropertyMetadata(String.Empty));

        /// <summary>
        /// Identifies MarkedSelectedItems. Its change callback re-subscribes to the new collection,
        /// so adding or removing marks refreshes the move up and move down commands.
        /// </summary>
        public static readonly DependencyProperty MarkedSelectedItemsProperty = DependencyProperty.Register("MarkedSelectedItems",
            typeof(IList),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnMarkedSelectedItemsChanged));

        /// <summary>
        /// Read-only. OnCoerceMaxNumberOfSelectableRemainingItems ignores the base value for an
        /// ItemPicker, so the effective value is always computed from MaxSelectedItemCount, the
        /// selection and sourceList.
        /// </summary>
        private static readonly DependencyPropertyKey maxNumberOfSelectableRemainingItemsPropertyKey =
            DependencyProperty.RegisterReadOnly("MaxNumberOfSelectableRemainingItems",
                typeof(int?),
                typeof(ItemPicker),
                new PropertyMetadata(null, null, OnCoerceMaxNumberOfSelectableRemainingItems));

        /// <summary>
        ///     Identifies the <see cref="AllowSelectAll"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllowSelectAllProperty = DependencyProperty.Register("AllowSelectAll",
            typeof(bool),
            typeof(ItemPicker),
            new PropertyMetadata(false));

        /// <summary>
        ///     Identifies the <see cref="AllSelectedMessage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllSelectedMessageProperty = DependencyProperty.Register("AllSelectedMessage",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="AllSelectedTitle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AllSelectedTitleProperty = DependencyProperty.Register("AllSelectedTitle",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="EmptyFilteredMessage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyFilteredMessageProperty = DependencyProperty.Register("EmptyFilteredMessage",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="EmptyFilteredTitle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyFilteredTitleProperty = DependencyProperty.Register("EmptyFilteredTitle",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="MaxNumberOfSelectableRemainingItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxNumberOfSelectableRemainingItemsProperty = maxNumberOfSelectableRemainingItemsPropertyKey.DependencyProperty;

        /// <summary>
        ///     Identifies the <see cref="OrderMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrderMemberPathProperty = DependencyProperty.Register("OrderMemberPath",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnMemberPathChanged));

        /// <summary>
        ///     Identifies the <see cref="OrderMemberConverter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrderMemberConverterProperty = DependencyProperty.Register("OrderMemberConverter",
            typeof(IValueConverter),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnMemberPathChanged));

        /// <summary>
        ///     Identifies the <see cref="OrderMemberConverterParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrderMemberConverterParameterProperty = DependencyProperty.Register("OrderMemberConverterParameter",
            typeof(object),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnMemberPathChanged));

        /// <summary>
        ///     Identifies the <see cref="MoveDownCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MoveDownCommandProperty = DependencyProperty.Register("MoveDownCommand",
            typeof(ICommand),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="MoveDownCommandTooltip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MoveDownCommandTooltipProperty = DependencyProperty.Register("MoveDownCommandTooltip",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="MoveUpCommand"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MoveUpCommandProperty = DependencyProperty.Register("MoveUpCommand",
          typeof(ICommand),
          typeof(ItemPicker),
          new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="MoveUpCommandTooltip"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MoveUpCommandTooltipProperty = DependencyProperty.Register("MoveUpCommandTooltip",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="SelectionEmptyMessage"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionEmptyMessageProperty =
            DependencyProperty.Register("SelectionEmptyMessage",
                typeof(string),
                typeof(ItemPicker),
                new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="SelectionEmptyTitle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionEmptyTitleProperty = DependencyProperty.Register("SelectionEmptyTitle", 
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="IsSelectedMemberPath"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedMemberPathProperty = DependencyProperty.Register("IsSelectedMemberPath",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnIsSelectedMemberPathChanged));

        /// <summary>
        ///     Identifies the <see cref="IsSelectedMemberConverter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedMemberConverterProperty = DependencyProperty.Register("IsSelectedMemberConverter",
            typeof(IValueConverter),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnMemberPathChanged));

        /// <summary>
        ///     Identifies the <see cref="IsSelectedMemberConverterParameter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedMemberConverterParameterProperty = DependencyProperty.Register("IsSelectedMemberConverterParameter",
            typeof(object),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnMemberPathChanged));

        /// <summary>
        ///     Identifies the <see cref="SelectCommand"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty SelectCommandProperty = DependencyProperty.Register("SelectCommand",
            typeof(ICommand),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="SelectCommandTooltip"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty SelectCommandTooltipProperty = DependencyProperty.Register("SelectCommandTooltip",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(String.Empty));

        /// <summary>
        ///     Identifies the <see cref="UnselectCommand"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty UnselectCommandProperty = DependencyProperty.Register("UnselectCommand",
            typeof(ICommand),
            typeof(ItemPicker),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="UnselectCommandTooltip"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty UnselectCommandTooltipProperty = DependencyProperty.Register("UnselectCommandTooltip",
            typeof(string),
            typeof(ItemPicker),
            new PropertyMetadata(String.Empty));

        /// <summary>
        ///     Identifies the <see cref="MaxSelectedItemCount"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxSelectedItemCountProperty = DependencyProperty.Register("MaxSelectedItemCount",
            typeof(int?),
            typeof(ItemPicker),
            new PropertyMetadata(null, OnMaxSelectedItemCountChanged, OnCoerceMaxSelectedItemCount));
        
        /// <summary>
        /// Read-only key. SetItems stores a new sorted view here each time the selection is
        /// rebuilt.
        /// </summary>
        private static readonly DependencyPropertyKey selectedItemsViewPropertyKey =
            DependencyProperty.RegisterReadOnly("SelectedItemsView",
                typeof(ListCollectionView),
                typeof(ItemPicker), 
                new PropertyMetadata(null));
        
        /// <summary>
        /// Public identifier for the view of selected wrappers, sorted ascending by Order.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsViewProperty = selectedItemsViewPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only key for the view of unselected wrappers. SetItems replaces the view on every
        /// rebuild.
        /// </summary>
        private static readonly DependencyPropertyKey remainingItemsViewPropertyKey =
            DependencyProperty.RegisterReadOnly("RemainingItemsView", 
                typeof(ListCollectionView),
                typeof(ItemPicker), 
                new PropertyMetadata(null, null, OnCoerceRemainingItems));

        /// <summary>
        ///     Identifies the <see cref="RemainingItemsView"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RemainingItemsViewProperty = remainingItemsViewPropertyKey.DependencyProperty;

        /// <summary>
        /// Null means SecondButtonCaption falls back to the upper-cased cancel resource string.
        /// </summary>
        private string cancelCaption;
        /// <summary>
        /// Created only for dialog-hosted instances; otherwise it stays null.
        /// </summary>
        private readonly DelegateCommand cancelCommand;
        /// <summary>
        /// Backing delegate for IItemPicker.Closed, raised by OnClose with the selection and the
        /// result.
        /// </summary>
        private EventHandler<ItemPickerClosedEventArgs> closed;
        /// <summary>
        /// Backing delegate for IDialogContext.CloseDialog, raised by OnClose before Closed.
        /// </summary>
        private EventHandler closeDialogEvent;
        /// <summary>
        /// Set at the end of SetDialogArgs. ShowContentDialog reads the dialog title from it, and
        /// OnClose clears it.
        /// </summary>
        private ItemPickerDialogArgs dialogArgs;
        /// <summary>
        /// Cached delegate so SetItems does not build a new lambda on every rebuild of the
        /// remaining view.
        /// </summary>
        private readonly Predicate<object> isNotSelectedPredicate;
        /// <summary>
        /// Set while a DeferRefreshDisposable is alive. OnItemPropertyChanged and
        /// OnSelectedItemsChanged return early while it is true, so batch edits do not trigger a
        /// rebuild for each item.
        /// </summary>
        private bool isRefreshDefered;
        /// <summary>
        /// Cached delegate used by SetItems to filter the selected view.
        /// </summary>
        private readonly Predicate<object> isSelectedPredicate;
        /// <summary>
        /// Null means FirstButtonCaption falls back to the upper-cased OK resource string.
        /// </summary>
        private string okCaption;
        /// <summary>
        /// Created only for dialog-hosted instances; FirstCommand returns null otherwise.
        /// </summary>
        private readonly DelegateCommand okCommand;
        /// <summary>
        /// Taken from the dialog args and exposed through IDialogContext.ShowHelpCommand.
        /// </summary>
        private ICommand showHelpCommand;
        /// <summary>
        /// One wrapper per available object, in source order. It is null when no AvailableItems are
        /// set, and most methods return early in that case.
        /// </summary>
        private TypedList<ItemPickerItem> sourceList;
        #endregion

        /// <summary>
        /// Some identifiers are assigned here rather than inline. The static field initializers run
        /// first in text order, and this body then fills the fields declared later without
        /// initializers.
        /// </summary>
        static ItemPicker()
        {
            // AvailableItems and Columns share OnItemsChanged, because the columns are passed into
            // each wrapper when it is created, so either change rebuilds every wrapper.
            AvailableItemsProperty = DependencyProperty.Register("AvailableItems",
                typeof(IEnumerable),
                typeof(ItemPicker),
                new PropertyMetadata(null, OnItemsChanged));

            // OnCoerceColumns turns null into an empty ColumnDescriptorCollection, so CreateItem
            // never receives null columns.
            ColumnsProperty = DependencyProperty.Register("Columns",
                typeof(ColumnDescriptorCollection),
                typeof(ItemPicker),
                new PropertyMetadata(null, OnItemsChanged, OnCoerceColumns));

            // The title defaults come from the resource strings, so a null title in the dialog
            // args keeps the localized default.
            AvailableTitleProperty = DependencyProperty.Register("AvailableTitle",
                typeof(string),
                typeof(ItemPicker),
                new PropertyMetadata(GARVEREN.Controls.Resources.Resources.ItemPicker_Available));

            IsSelectionOrderedProperty = DependencyProperty.Register("IsSelectionOrdered",
                typeof(bool),
                typeof(ItemPicker),
                new PropertyMetadata(false));

            SelectedTitleProperty = DependencyProperty.Register("SelectedTitle",
                typeof(string),
                typeof(ItemPicker),
                new PropertyMetadata(GARVEREN.Controls.Resources.Resources.ItemPicker_Selected));

            SelectionCountFormatProperty = DependencyProperty.Register("SelectionCountFormat",
                typeof(string),
                typeof(ItemPicker),
                new PropertyMetadata(GARVEREN.Controls.Resources.Resources.ItemPicker_SelectionCountFormat));

            // Tells WPF to look up the theme style keyed by ItemPicker, which supplies the
            // template with the two parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ItemPicker), new FrameworkPropertyMetadata(typeof(ItemPicker)));

            // Size limits for every ItemPicker: at most 1200 wide and 600 high, at least 400 wide,
            // unless set locally.
            MaxWidthProperty.OverrideMetadata(typeof(ItemPicker), new FrameworkPropertyMetadata(1200d));
            MinWidthProperty.OverrideMetadata(typeof(ItemPicker), new FrameworkPropertyMetadata(400d));
            MaxHeightProperty.OverrideMetadata(typeof(ItemPicker), new FrameworkPropertyMetadata(600d));
        }
        /// <summary>
        ///     Initializes a new instance of the <see cref="ItemPicker"/> class.
        /// </summary>
        public ItemPicker() : this(false)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ItemPicker"/> class.
        /// </summary>
        [ImportingConstructor]
        internal ItemPicker(IServiceFactory serviceFactory) : this(false)
        {
            // Only the importing constructor sets ServiceFactory. Instances built with the public
            // constructor or by ShowDialog have none, so ShowContentDialog must run on the
            // imported instance.
            this.ServiceFactory = serviceFactory;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ItemPicker"/> class.
        /// </summary>
        private ItemPicker(bool isDialogHosted)
        {
            // Columns has no local value yet; coercing now runs OnCoerceColumns, which turns the
            // null default into an empty collection.
            this.CoerceValue(ItemPicker.ColumnsProperty);

            // Selecting is gated by CanSelectItems, which enforces MaxSelectedItemCount.
            // Unselecting has no gate.
            this.SelectCommand = new DelegateCommand(this.OnSelectItems, this.CanSelectItems);
            this.UnselectCommand = new DelegateCommand(this.OnUnselectItems);

            // The command argument carries the original routed event, which OnItemDoubleClicked
            // uses to find the clicked row.
            this.ItemDoubleClickCommand = new DelegateCommand<CommandEventArgs>(this.OnItemDoubleClicked);

            // Both commands take the MultiSelector as their parameter, so the template must pass
            // the list to act on.
            this.MarkAllCommand = new DelegateCommand<MultiSelector>(this.OnMarkAll);
            this.UnmarkAllCommand = new DelegateCommand<MultiSelector>(this.OnUnmarkAll);

            // Moving is possible only in a single Order sort with exactly one marked item; CanSort
            // holds the checks.
            this.MoveUpCommand = new DelegateCommand(this.OnSortUp, this.CanSortUp);
            this.MoveDownCommand = new DelegateCommand(this.OnSortDown, this.CanSortDown);

            // The predicates close over this instance and are made once per control.
            this.isSelectedPredicate = o =>  this.FilterSelected(o, true);
            this.isNotSelectedPredicate = o => this.FilterSelected(o, false);

            // Assigning the initial collection runs OnSelectedItemsChanged, which subscribes to
            // it. From then on outside edits to SelectedItems drive the wrappers' IsSelected and
            // Order.
            this.SelectedItems = new DeferrableObservableCollection<object>();

            // Plain and imported instances end here, so their OK and cancel commands stay null.
            if (!isDialogHosted)
            {
                return;
            }

            // Only the dialog copy built by ShowDialog gets commands; each closes the dialog with
            // its own MessageBoxResult.
            this.okCommand = new DelegateCommand(this.OnOkClicked);
            this.cancelCommand = new DelegateCommand(this.OnCancelClicked);
        }

        /// <summary>
        /// Passed in from the dialog args and reset by ClearDialogArgs. This class only stores it;
        /// the template decides how it is used.
        /// </summary>
        public bool AllowSelectAll
        {
            [DebuggerStepThrough]
            get { return (bool)this.GetValue(AllowSelectAllProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(AllowSelectAllProperty, value); }
        }

        public string AllSelectedMessage
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(AllSelectedMessageProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(AllSelectedMessageProperty, value); }
        }

        public string AllSelectedTitle
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(AllSelectedTitleProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(AllSelectedTitleProperty, value); }
        }

        /// <summary>
        ///     Identifies the <see cref="AvailableItems"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AvailableItemsProperty;

        /// <summary>
        ///     Gets or sets the enumerable that serves as item source for the items list.
        /// </summary>
        public IEnumerable AvailableItems
        {
            [DebuggerStepThrough]
            get { return (IEnumerable)this.GetValue(ItemPicker.AvailableItemsProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.AvailableItemsProperty, value); }
        }

        /// <summary>
        ///     Identifies the <see cref="AvailableTitle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AvailableTitleProperty;

        /// <summary>
        ///     Gets or sets the available title property.
        /// </summary>
        /// <value>
        ///     The available title property.
        /// </value>
        public string AvailableTitle
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(AvailableTitleProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(AvailableTitleProperty, value); }
        }
        /// <summary>
        ///     Identifies the <see cref="Columns"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColumnsProperty;

        /// <summary>
        /// Gets or sets the columns property.
        /// </summary>
        public ColumnDescriptorCollection Columns
        {
            [DebuggerStepThrough]
            get { return (ColumnDescriptorCollection)this.GetValue(ItemPicker.ColumnsProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.ColumnsProperty, value); }
        }

        public string EmptyFilteredMessage
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(EmptyFilteredMessageProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(EmptyFilteredMessageProperty, value); }
        }

        public string EmptyFilteredTitle
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(EmptyFilteredTitleProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(EmptyFilteredTitleProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the caption displayed on the first button.
        /// </summary>
        /// <value>
        ///     The first action caption.
        /// </value>
        public string FirstButtonCaption
        {
            // The fallback is read from the resource on each get while no caption is set, so a
            // later set overrides it.
            [DebuggerStepThrough]
            get { return okCaption ?? GARVEREN.Controls.Resources.Resources.ItemPicker_OK.ToUpper(); }
            [DebuggerStepThrough]
            set { okCaption = value; }
        }

        /// <summary>
        ///     Gets the first command which is displayed on the first button.
        /// </summary>
        /// <value>
        ///     The first command.
        /// </value>
        public ICommand FirstCommand
        {
            // Null unless this instance was created dialog-hosted.
            [DebuggerStepThrough]
            get { return this.okCommand; }
        }

        /// <summary>
        /// Plain CLR auto-property rather than a dependency property, so bindings get no change
        /// notice when it is set.
        /// </summary>
        public string Info { get; set; }

        public IValueConverter IsSelectedMemberConverter
        {
            [DebuggerStepThrough]
            get { return (IValueConverter)this.GetValue(ItemPicker.IsSelectedMemberConverterProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.IsSelectedMemberConverterProperty, value); }
        }
        /// <summary>
        /// SetDialogArgs and ClearDialogArgs write this value, and its change callback rebinds
        /// every wrapper through BindItems.
        /// </summary>
        public object IsSelectedMemberConverterParameter
        {
            [DebuggerStepThrough]
            get { return this.GetValue(ItemPicker.IsSelectedMemberConverterParameterProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.IsSelectedMemberConverterParameterProperty, value); }
        }
        /// <summary>
        /// Setting this binds each wrapper's IsSelected to a member of the wrapped object.
        /// OnIsSelectedMemberPathChanged refuses the change once any wrapper is already selected.
        /// </summary>
        public string IsSelectedMemberPath
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(ItemPicker.IsSelectedMemberPathProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.IsSelectedMemberPathProperty, value); }
        }

        /// <summary>
        ///     Identifies the <see cref="IsSelectionOrdered"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectionOrderedProperty;

        public static readonly DependencyProperty SelectedTitleProperty;

        public static readonly DependencyProperty SelectionCountFormatProperty;

        /// <summary>
        /// Gets or sets the is selection ordered property.
        /// </summary>
        public bool IsSelectionOrdered
        {
            [DebuggerStepThrough]
            get { return (bool)this.GetValue(ItemPicker.IsSelectionOrderedProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.IsSelectionOrderedProperty, value); }
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors"), SuppressMessage("ReSharper", "DoNotCallOverridableMethodsInConstructor")]
        public ICommand ItemDoubleClickCommand
        {
            [DebuggerStepThrough]
            get { return (ICommand)this.GetValue(ItemDoubleClickCommandProperty); }
            [DebuggerStepThrough]
            private set { this.SetValue(itemDoubleClickCommandPropertyKey, value); }
        }

        public ICommand MarkAllCommand
        {
            [DebuggerStepThrough]
            get { return (ICommand)this.GetValue(MarkAllCommandProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MarkAllCommandProperty, value); }
        }

        public string MarkAllCommandTooltip
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(MarkAllCommandTooltipProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MarkAllCommandTooltipProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the marked items.
        /// </summary>
        /// <value>
        ///     The marked items.
        /// </value>
        /// <remarks>Only <see cref="ItemPickerItem"/> instances are returned from this collection.</remarks>
        public IList MarkedRemainingItems
        {
            [DebuggerStepThrough]
            get { return (IList)this.GetValue(MarkedRemainingItemsProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MarkedRemainingItemsProperty, value); }
        }

        public IList MarkedSelectedItems
        {
            [DebuggerStepThrough]
            get { return (IList)this.GetValue(MarkedSelectedItemsProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MarkedSelectedItemsProperty, value); }
        }

        /// <summary>
        /// Always the coerced value. For example, with MaxSelectedItemCount 5 and three selected
        /// items it reads 2.
        /// </summary>
        public int MaxNumberOfSelectableRemainingItems
        {
            [DebuggerStepThrough]
            get { return (int)this.GetValue(MaxNumberOfSelectableRemainingItemsProperty); }
            [DebuggerStepThrough]
            private set { this.SetValue(maxNumberOfSelectableRemainingItemsPropertyKey, value); }
        }

        public int? MaxSelectedItemCount
        {
            [DebuggerStepThrough]
            get { return (int?)this.GetValue(MaxSelectedItemCountProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MaxSelectedItemCountProperty, value); }
        }

        public ICommand MoveDownCommand
        {
            [DebuggerStepThrough]
            get { return (ICommand)this.GetValue(MoveDownCommandProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MoveDownCommandProperty, value); }
        }

        public string MoveDownCommandTooltip
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(MoveDownCommandTooltipProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MoveDownCommandTooltipProperty, value); }
        }

        public ICommand MoveUpCommand
        {
            [DebuggerStepThrough]
            get { return (ICommand)this.GetValue(MoveUpCommandProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MoveUpCommandProperty, value); }
        }

        public string MoveUpCommandTooltip
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(MoveUpCommandTooltipProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(MoveUpCommandTooltipProperty, value); }
        }

        public IValueConverter OrderMemberConverter
        {
            [DebuggerStepThrough]
            get { return (IValueConverter)this.GetValue(ItemPicker.OrderMemberConverterProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.OrderMemberConverterProperty, value); }
        }

        public object OrderMemberConverterParameter
        {
            [DebuggerStepThrough]
            get { return this.GetValue(ItemPicker.OrderMemberConverterParameterProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.OrderMemberConverterParameterProperty, value); }
        }

        public string OrderMemberPath
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(ItemPicker.OrderMemberPathProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(ItemPicker.OrderMemberPathProperty, value); }
        }

        /// <summary>
        /// Get-only, so it is assigned only by the importing constructor.
        /// </summary>
        protected IServiceFactory ServiceFactory
        {
            get;
        }

        public ICollectionView RemainingItemsView
        {
            [DebuggerStepThrough, SuppressMessage("ReSharper", "CompareNonConstrainedGenericWithNull")]
            get { return (ICollectionView)this.GetValue(ItemPicker.RemainingItemsViewProperty); }
            [DebuggerStepThrough]
            private set { this.SetValue(remainingItemsViewPropertyKey, value); }
        }

        /// <summary>
        ///     Gets or sets the caption displayed on the second button.
        /// </summary>
        /// <value>
        ///     The second action caption.
        /// </value>
        public string SecondButtonCaption
        {
            [DebuggerStepThrough]
            get { return this.cancelCaption ?? GARVEREN.Controls.Resources.Resources.ItemPicker_Cancel.ToUpper(); }
            [DebuggerStepThrough]
            set { this.cancelCaption = value; }
        }

        /// <summary>
        ///     Gets the second command which is displayed on the second button.
        /// </summary>
        /// <value>
        ///     The second command or <see langword="null"/> if <see cref="IsSelectedMemberPath"/> is not empty.
        /// </value>
        public ICommand SecondCommand
        {
            // In IsSelectedMemberPath mode no cancel command is offered, so the dialog shows only
            // the first button.
            [DebuggerStepThrough]
            get { return String.IsNullOrEmpty(this.IsSelectedMemberPath) ? this.cancelCommand : null; }
        }

        /// <summary>
        /// The setter is private. Callers may edit the list itself, and OnSelectedItemsChanged
        /// pushes those edits into the wrappers.
        /// </summary>
        [SuppressMessage("ReSharper", "CompareNonConstrainedGenericWithNull"), Bindable(true)]
        public IList SelectedItems
        {
            [DebuggerStepThrough]
            get
            {
                // selectedItemsPropertyKey.DependencyProperty is the same identifier as
                // SelectedItemsProperty.
                return (IList)this.GetValue(selectedItemsPropertyKey.DependencyProperty);
            }
            [DebuggerStepThrough]
            private set { this.SetValue(selectedItemsPropertyKey, value); }
        }

        public ListCollectionView SelectedItemsView
        {
            [DebuggerStepThrough, SuppressMessage("ReSharper", "CompareNonConstrainedGenericWithNull")]
            get { return (ListCollectionView)this.GetValue(ItemPicker.SelectedItemsViewProperty); }
            [DebuggerStepThrough]
            private set { this.SetValue(selectedItemsViewPropertyKey, value); }
        }

        public string SelectedTitle
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(SelectedTitleProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(SelectedTitleProperty, value); }
        }

        public string SelectionCountFormat
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(SelectionCountFormatProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(SelectionCountFormatProperty, value); }
        }

        public string SelectionEmptyMessage
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(SelectionEmptyMessageProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(SelectionEmptyMessageProperty, value); }
        }

        public string SelectionEmptyTitle
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(SelectionEmptyTitleProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(SelectionEmptyTitleProperty, value); }
        }

        public ICommand UnmarkAllCommand
        {
            [DebuggerStepThrough]
            get { return (ICommand)this.GetValue(UnmarkAllCommandProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(UnmarkAllCommandProperty, value); }
        }

        public string UnmarkAllCommandTooltip
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(UnmarkAllCommandTooltipProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(UnmarkAllCommandTooltipProperty, value); }
        }

        internal ICommand SelectCommand
        {
            [DebuggerStepThrough, SuppressMessage("ReSharper", "CompareNonConstrainedGenericWithNull")]
            get { return (ICommand)this.GetValue(SelectCommandProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(SelectCommandProperty, value); }
        }

        public string SelectCommandTooltip
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(SelectCommandTooltipProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(SelectCommandTooltipProperty, value); }
        }

        internal ICommand UnselectCommand
        {
            [DebuggerStepThrough, SuppressMessage("ReSharper", "CompareNonConstrainedGenericWithNull")]
            get { return (ICommand)this.GetValue(UnselectCommandProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(UnselectCommandProperty, value); }
        }

        public string UnselectCommandTooltip
        {
            [DebuggerStepThrough]
            get { return (string)this.GetValue(UnselectCommandTooltipProperty); }
            [DebuggerStepThrough]
            set { this.SetValue(UnselectCommandTooltipProperty, value); }
        }

        /// <summary>
        /// Explicit interface event stored in the closed field; ShowDialog subscribes to it for the
        /// length of one Show.
        /// </summary>
        event EventHandler<ItemPickerClosedEventArgs> IItemPicker.Closed
        {
            add { this.closed += value; }
            remove { this.closed -= value; }
        }

        /// <summary>
        /// Explicit interface event the dialog host subscribes to so it knows when to close.
        /// </summary>
        event EventHandler IDialogContext.CloseDialog
        {
            add { this.closeDialogEvent += value; }
            remove { this.closeDialogEvent -= value; }
        }

        /// <summary>
        /// Raises CloseDialog first and then Closed, handing the current SelectedItems and the
        /// result to the closed handlers.
        /// </summary>
        protected void OnClose(MessageBoxResult result)
        {
            this.closeDialogEvent.Raise(this, EventArgs.Empty);
            this.closed.Raise(this, new ItemPickerClosedEventArgs(this.SelectedItems, result));

            // Dropped after the events so the handlers can still reach the args while they run.
            this.dialogArgs = null;
        }

        /// <summary>
        /// Direction and PropertyName of the single sort on the selected view. Any other number of
        /// sorts gives the default value: null name, Ascending direction.
        /// </summary>
        private SortDescription CurrentSelectedSortDescription
        {
            get
            {
                // With zero or two or more sort descriptions the property name stays null, so
                // CanSort fails.
                return this.SelectedItemsView != null && this.SelectedItemsView.SortDescriptions.Count == 1 ?
                    this.SelectedItemsView.SortDescriptions[0] : new SortDescription();
            }
        }

        /// <summary>
        /// Always null; the control reports no validation errors.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }


        /// <summary>
        /// Explicit auto-property. The dialog host sets it; this class never reads it.
        /// </summary>
        Window IContentDialogContext.Parent
        {
            get; set;
        }

        /// <summary>
        /// Null unless the dialog args supplied a help command.
        /// </summary>
        ICommand IDialogContext.ShowHelpCommand
        {
            get { return this.showHelpCommand; }
        }

        /// <summary>
        /// There is no third button: the getter returns null and the setter does nothing.
        /// </summary>
        string IContentDialogContext.ThirdButtonCaption
        {
            [DebuggerStepThrough]
            get { return null; }
            [DebuggerStepThrough]
            set { }
        }


        /// <summary>
        /// Always null, matching the missing third button.
        /// </summary>
        ICommand IContentDialogContext.ThirdCommand
        {
            get { return null; }
        }

        /// <summary>
        /// Moves a CollectionChanged handler from the old collection to the new one. The handler
        /// instance is built fresh for each call, and removal still works because delegates compare
        /// equal by target and method.
        /// </summary>
        private static void AddMarkedCollectionChangedHandler(DependencyPropertyChangedEventArgs e, NotifyCollectionChangedEventHandler handler, ItemPicker itemPicker)
        {
            // A collection that does not raise change notifications is skipped, both when
            // unsubscribing and when subscribing.
            var oldValue = e.OldValue as INotifyCollectionChanged;
            if (oldValue != null)
            {
                oldValue.CollectionChanged -= handler;
            }
            var newValue = e.NewValue as INotifyCollectionChanged;
            if (newValue != null)
            {
                newValue.CollectionChanged += handler;
                // Command state is refreshed only when the new value can notify; setting null
                // leaves the commands as they were.
                itemPicker.RaiseCanSelectItems();
            }
        }

        /// <summary>
        /// Keeps Columns non-null for CreateItem, which passes it to every wrapper.
        /// </summary>
        private static object OnCoerceColumns(DependencyObject d, object basevalue)
        {
            return basevalue ?? new ColumnDescriptorCollection();
        }

        /// <summary>
        /// Computes how many more items may still be selected, ignoring basevalue for an
        /// ItemPicker.
        /// </summary>
        private static object OnCoerceMaxNumberOfSelectableRemainingItems(DependencyObject d, object basevalue)
        {
            var itemPicker = d as ItemPicker;
            if (itemPicker != null)
            {
                // With no maximum, the limit is the full item count, or null when no items are
                // loaded.
                int? maxSelectedItemCount = itemPicker.MaxSelectedItemCount;
                if (!maxSelectedItemCount.HasValue)
                {
                    return itemPicker.sourceList?.Count;
                }

                // With a selected view present, the limit is the maximum minus the current
                // selection, floored at zero. For example, max 5 with 3 selected gives 2, and max
                // 5 with 7 selected gives 0.
                if (itemPicker.SelectedItemsView != null)
                {
                    maxSelectedItemCount = itemPicker.MaxSelectedItemCount;
                    var count = maxSelectedItemCount.Value - (itemPicker.SelectedItems?.Count ?? 0);
                    return count > 0 ? count : 0;
                }
                
                // Before the views exist the full maximum is reported.
                maxSelectedItemCount = itemPicker.MaxSelectedItemCount;
                return maxSelectedItemCount.Value;
            }
            return basevalue;
        }

        /// <summary>
        /// Caps MaxSelectedItemCount at the number of loaded items. With 10 items, null or 12
        /// becomes 10 and 4 stays 4. Without items the value passes through unchanged, and
        /// UpdateItems coerces again once the items arrive.
        /// </summary>
        private static object OnCoerceMaxSelectedItemCount(DependencyObject d, object basevalue)
        {
            var itemPicker = d as ItemPicker;
            if (itemPicker?.sourceList != null)
            {
                if (basevalue == null || (int)basevalue > itemPicker.sourceList.Count)
                {
                    return itemPicker.sourceList.Count;
                }
            }

            return basevalue;
        }

        /// <summary>
        /// Passes the value through unchanged.
        /// </summary>
        private static object OnCoerceRemainingItems(DependencyObject d, object basevalue)
        {
            return basevalue;
        }

        /// <summary>
        /// Refuses to switch IsSelectedMemberPath once any wrapper is already selected, then
        /// rebinds like the other member settings.
        /// </summary>
        private static void OnIsSelectedMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemPicker = d as ItemPicker;
            if (ReferenceEquals(e.Property, ItemPicker.IsSelectedMemberPathProperty) && itemPicker?.sourceList != null)
            {
                // Checks only the current wrappers. Before AvailableItems is set there are none,
                // so any path is accepted.
                if (itemPicker.sourceList.Any(it => it.IsSelected))
                {
                    throw new InvalidOperationException("Cannot set 'IsSelectedMemberPath' after setting 'SelectedItems'!");
                }
            }

            // Runs after the guard, so a refused change never reaches the wrappers.
            OnMemberPathChanged(d, e);
        }

        /// <summary>
        /// Handles both AvailableItems and Columns changes and always rebuilds from the current
        /// AvailableItems value.
        /// </summary>
        private static void OnItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemPicker = d as ItemPicker;
            itemPicker?.UpdateItems(itemPicker.AvailableItems);
        }

        /// <summary>
        /// Subscribes to the new marked collection and immediately re-evaluates whether moving up
        /// or down is possible.
        /// </summary>
        private static void OnMarkedSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemPicker = d as ItemPicker;
            if (itemPicker != null)
            {
                // Built per call; the removal in AddMarkedCollectionChangedHandler still matches
                // by target and method.
                var handler = new NotifyCollectionChangedEventHandler(itemPicker.OnMarkedSelectedItemsCollectionChanged);

                AddMarkedCollectionChangedHandler(e, handler, itemPicker);
                itemPicker.RaiseSortCanExecuteChanged();
            }
        }

        /// <summary>
        /// A new limit changes both whether selecting is allowed and how many remaining items can
        /// still be selected.
        /// </summary>
        private static void OnMaxSelectedItemCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemPicker = d as ItemPicker;
            itemPicker?.RaiseCanSelectItems();

            // Runs even when SelectedItemsView is null, unlike the coercion inside
            // RaiseCanSelectItems.
            d.CoerceValue(MaxNumberOfSelectableRemainingItemsProperty);
        }

        /// <summary>
        /// Shared by the IsSelected and Order member settings: every wrapper is rebound with the
        /// current values.
        /// </summary>
        private static void OnMemberPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemPicker = d as ItemPicker;
            itemPicker?.BindItems();
        }

        /// <summary>
        /// Moves this control's instance handler from the old SelectedItems collection to the new
        /// one, so only the current collection drives the wrappers.
        /// </summary>
        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var itemPicker = d as ItemPicker;
            if (itemPicker != null)
            {
                var notifyCollectionChangedOld = e.OldValue as INotifyCollectionChanged;
                if (notifyCollectionChangedOld != null)
                {
                    notifyCollectionChangedOld.CollectionChanged -= itemPicker.OnSelectedItemsChanged;
                }

                var notifyCollectionChangedNew = e.NewValue as INotifyCollectionChanged;
                if (notifyCollectionChangedNew != null)
                {
                    // A list that does not notify, such as the List built by UpdateSelectedItems,
                    // gets no handler, so outside edits to it are not noticed.
                    notifyCollectionChangedNew.CollectionChanged += itemPicker.OnSelectedItemsChanged;
                }
            }
        }

        /// <summary>
        /// Rebinds one wrapper to the current member paths, converters and parameters, and listens
        /// for its property changes.
        /// </summary>
        private void BindItem(ItemPickerItem obj)
        {
            // Unbinding first drops any earlier binding before the new settings are copied in.
            obj.UnBind();
            obj.IsSelectedMemberConverter = this.IsSelectedMemberConverter;
            obj.IsSelectedMemberConverterParameter = this.IsSelectedMemberConverterParameter;
            obj.IsSelectedMemberPath = this.IsSelectedMemberPath;

            obj.OrderMemberConverter = this.OrderMemberConverter;
            obj.OrderMemberConverterParameter = this.OrderMemberConverterParameter;
            obj.OrderMemberPath = this.OrderMemberPath;

            // Bind runs after all six settings are assigned, so it sees a complete set.
            obj.Bind();
            // Each change to a wrapper then reaches OnItemPropertyChanged, which rebuilds the
            // selection unless a deferral is active.
            obj.PropertyChanged += this.OnItemPropertyChanged;
        }

        /// <summary>
        /// Applies changed member settings to every wrapper. Without an order member path the Order
        /// values are compacted afterwards.
        /// </summary>
        private void BindItems()
        {
            if (this.sourceList == null)
            {
                return;
            }

            foreach (var item in this.sourceList)
            {
                this.BindItem(item);
            }

            // Without a bound order member, ReOrderSelectedItems renumbers the selected wrappers
            // to a gap-free sequence.
            if (String.IsNullOrEmpty(this.OrderMemberPath))
            {
                this.ReOrderSelectedItems();
            }
        }

        /// <summary>
        /// Selecting is allowed while the current selection is below MaxSelectedItemCount. With max
        /// 3 and 3 selected it returns false. A null SelectedItems makes the comparison null, which
        /// also gives false.
        /// </summary>
        private bool CanSelectItems()
        {
            int? maxSelectedItemCount = this.MaxSelectedItemCount;
            if (maxSelectedItemCount != null)
            {
                maxSelectedItemCount = this.SelectedItems?.Count;
                var maximumValue = this.MaxSelectedItemCount ?? 0;
                return maxSelectedItemCount < maximumValue;
            }

            return true;
        }

        /// <summary>
        /// True only when the selected view exists, has no filter and is sorted solely by the
        /// wrappers' Order property, so that moving by Order matches what the user sees.
        /// </summary>
        private bool CanSort()
        {
            var currentSortDescription = this.CurrentSelectedSortDescription;
            // Moving needs the loaded list, the view and no filter; otherwise the neighbouring
            // Order may be hidden.
            if (this.sourceList == null || this.SelectedItemsView == null || this.SelectedItemsView.Filter != null)
            {
                return false;
            }

            // The sort description must name Order exactly; any other column sort disables moving.
            return !String.IsNullOrEmpty(currentSortDescription.PropertyName) &&
                   currentSortDescription.PropertyName == ExpressionFuncTExtensions.GetPropertyName<ItemPickerItem, int>(it => it.Order);
        }

        /// <summary>
        /// In a descending sort, "up" on screen means a higher Order, so the direction is flipped
        /// before the bounds are checked.
        /// </summary>
        private bool CanSort(bool up)
        {
            if (this.CurrentSelectedSortDescription.Direction == ListSortDirection.Descending)
            {
                up = !up;
            }

            // Exactly one marked selected item is required.
            if (!this.CanSort() || this.MarkedSelectedItems == null || this.MarkedSelectedItems.Count != 1)
            {
                return false;
            }

            if (this.MarkedSelectedItems[0] is ItemPickerItem markedItem)
            {
                // Up needs Order above 0 and down needs Order below Count - 1. With four selected,
                // an item at Order 3 can move up but not down.
                return up ? markedItem.Order > 0 : markedItem.Order < this.SelectedItems.Count - 1;
            }

            return false;
        }

        /// <summary>
        /// Wrapper that lets CanSort serve as a parameterless command predicate.
        /// </summary>
        private bool CanSortDown()
        {
            return this.CanSort(false);
        }

        private bool CanSortUp()
        {
            return this.CanSort(true);
        }

        /// <summary>
        /// Clears the dialog arguments after usage.
        /// </summary>
        private void ClearDialogArgs()
        {
            // Resets everything the dialog args set, so a dialog-hosted instance holds no
            // references to the caller's data once it is closed.
            this.AvailableTitle = null;
            this.SelectedTitle = null;            
            this.IsSelectionOrdered = false;
            // Setting null runs OnSelectedItemsChanged, which detaches the handler from the last
            // selection.
            this.SelectedItems = null;
            // Runs UpdateItems with null, which unbinds every wrapper and drops sourceList.
            this.AvailableItems = null;
            this.Columns = null;
            this.AllowSelectAll = false;
            this.IsSelectionOrdered = false;
            this.MaxSelectedItemCount = null;
            this.SelectionEmptyMessage = null;
            this.SelectionEmptyTitle = null;
            this.IsSelectedMemberConverter = null;
            this.IsSelectedMemberConverterParameter = null;
            this.IsSelectedMemberPath = null;
            this.OrderMemberConverter = null;
            this.OrderMemberConverterParameter = null;
            this.OrderMemberPath = null;
            // NaN restores automatic sizing for width and height.
            this.Width = double.NaN;
            this.Height = double.NaN;
            this.SelectionCountFormat = null;
            this.showHelpCommand = null;
            this.dialogArgs = null;
            this.SelectedItemsView = null;
            this.RemainingItemsView = null;
            this.sourceList = null;
        }

        /// <summary>
        /// Wraps one source object. The index becomes the wrapper's initial Order, and wrappers are
        /// bound only when IsSelectedMemberPath is set.
        /// </summary>
        private ItemPickerItem CreateItem(object wrapped, int i)
        {
            // The current Columns are fixed into the wrapper here, which is why a Columns change
            // rebuilds all wrappers.
            var obj = new ItemPickerItem(this.Columns, wrapped, true, i);
            // Without a member path, selection lives only on the wrapper, so there is nothing to
            // bind.
            if (!string.IsNullOrEmpty(this.IsSelectedMemberPath))
            {
                this.BindItem(obj);
            }

            return obj;
        }

        /// <summary>
        /// Defers refresh of both views and sets isRefreshDefered; a null view is skipped.
        /// </summary>
        private IDisposable DeferRefreshViews()
        {
            return new DeferRefreshDisposable(this, this.RemainingItemsView, this.SelectedItemsView);
        }

        /// <summary>
        /// Defers no view and only sets isRefreshDefered, so per-item PropertyChanged rebuilds are
        /// muted while Order values are rewritten.
        /// </summary>
        private IDisposable DeferUpdateViews()
        {
            return new DeferRefreshDisposable(this, new ICollectionView[0]);
        }

        /// <summary>
        /// Anything that is not an ItemPickerItem fails both filters and appears in neither view.
        /// </summary>
        private bool FilterSelected(object obj, bool isSelected)
        {
            var current = obj as ItemPickerItem;
            return current != null && current.IsSelected == isSelected;
        }

        /// <summary>
        /// Walks up from the event's original source to the nearest ancestor of type T; a source
        /// that is not a DependencyObject gives null.
        /// </summary>
        private T FindParent<T>(RoutedEventArgs args) where T : class
        {
            var current = args.OriginalSource as DependencyObject;
            if (current == null)
            {
                return default(T);
            }

            return current.FindAncestor<T>();
        }

        /// <summary>
        /// Closes the dialog with Cancel; ShowDialog then returns that result.
        /// </summary>
        private void OnCancelClicked()
        {
            this.OnClose(MessageBoxResult.Cancel);
        }

        /// <summary>
        /// Toggles the selection of the double-clicked row, which moves it between the two lists.
        /// </summary>
        private void OnItemDoubleClicked(CommandEventArgs args)
        {
            var src = args.EventArgs as RoutedEventArgs;
            if (src != null)
            {
                // Finds the list that was clicked from the original event source.
                var itemPickerSelector = this.FindParent<MultiSelector>(src);
                var frameworkElement = src.OriginalSource as FrameworkElement;

                var currentItemPickerItem = frameworkElement?.DataContext;

                // Acts only when the clicked element's DataContext is the selector's current item,
                // so a double-click on an empty area or a header does nothing.
                if (itemPickerSelector?.SelectedItem != null && ReferenceEquals(currentItemPickerItem, itemPickerSelector.SelectedItem))
                {
                    var itemPickerItem = itemPickerSelector.SelectedItem as ItemPickerItem;
                    // Unselecting is always allowed; selecting also needs CanSelectItems, so
                    // MaxSelectedItemCount is respected.
                    if (itemPickerItem != null && (itemPickerItem.IsSelected || this.CanSelectItems()))
                    {
                        if (!itemPickerItem.IsSelected)
                        {
                            // A newly selected item goes to the end. With three selected it gets
                            // Order 3.
                            itemPickerItem.Order = this.SelectedItems.Count;
                        }

                        itemPickerItem.IsSelected = !itemPickerItem.IsSelected;
                        // Removing an item leaves a gap in the Order values, which
                        // ReOrderSelectedItems closes.
                        if (!itemPickerItem.IsSelected)
                        {
                            this.ReOrderSelectedItems();
                        }

                        this.RaiseCanSelectItems();
                    }

                    // Runs whether or not the toggle happened and rebuilds SelectedItems and both
                    // views.
                    this.UpdateSelectedItems();
                }
            }
        }

        /// <summary>
        /// Any change on a wrapper rebuilds the selection, unless a batch deferral is active.
        /// </summary>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isRefreshDefered)
            {
                return;
            }

            this.UpdateSelectedItems();

        }

        /// <summary>
        /// Marks every item in the passed selector; a null parameter does nothing.
        /// </summary>
        private void OnMarkAll(MultiSelector selector)
        {
            if (selector != null)
            {
                selector.SelectAll();
            }
        }

        /// <summary>
        /// Marking changes decide whether exactly one item is marked, which the move commands
        /// require.
        /// </summary>
        private void OnMarkedSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RaiseSortCanExecuteChanged();
        }

        /// <summary>
        /// Closes the dialog with OK.
        /// </summary>
        private void OnOkClicked()
        {
            this.OnClose(MessageBoxResult.OK);
        }

        /// <summary>
        /// Applies an outside edit of SelectedItems to the wrappers: selected means the wrapped
        /// object is contained in the list, and when ordering is on, Order is its index in the
        /// list.
        /// </summary>
        private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Edits made while a deferral is active come from this class itself and are ignored.
            if (isRefreshDefered)
            {
                return;
            }

            // The deferral keeps the IsSelected writes below from rebuilding once per wrapper.
            using (DeferRefreshViews())
            {
                if (sourceList != null)
                {
                    foreach (var it in sourceList)
                    {
                        // Membership is checked with Contains, so the match depends on how the
                        // wrapped objects compare for equality.
                        it.IsSelected = SelectedItems.Contains(it.WrappedObject);
                        if (IsSelectionOrdered && it.IsSelected)
                        {
                            // Ordered mode only. For the list [b, a], b gets Order 0 and a gets
                            // Order 1.
                            it.Order = SelectedItems.IndexOf(it.WrappedObject);
                        }
                    }

                    // A single rebuild after all wrappers are updated.
                    UpdateSelectedItems();
                }
            }
        }

        /// <summary>
        /// A user sort on the selected view can change whether moving is allowed, so the command
        /// state is re-evaluated.
        /// </summary>
        private void OnSelectedSortChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.RaiseSortCanExecuteChanged();
        }

        /// <summary>
        /// Moves every marked remaining item into the selection and appends them after the existing
        /// ones. With two selected and three marked, they get Orders 2, 3 and 4.
        /// </summary>
        private void OnSelectItems()
        {
            if (this.MarkedRemainingItems != null && this.MarkedRemainingItems.Count > 0)
            {
                // The count is taken before the loop so the new items get consecutive Order
                // values.
                var itemsCount = this.SelectedItems.Count;
                using (DeferRefreshViews())
                {
                    foreach (var current in this.MarkedRemainingItems.OfType<ItemPickerItem>())
                    {
                        current.IsSelected = true;
                        // Marked entries that are not wrappers are skipped by OfType.
                        current.Order = itemsCount++;
                    }

                    this.UpdateSelectedItems();
                }

                // After the deferral ends, the view is refreshed and both selection commands are
                // re-evaluated against the new count.
                this.RaiseCanSelectItems();
            }
        }

        /// <summary>
        /// Swaps the Order of the single marked item with its neighbour in the chosen direction.
        /// </summary>
        private void OnSort(bool up)
        {
            // Up lowers Order by one and down raises it by one.
            var offset = up ? -1 : 1;
            // In a descending sort the on-screen direction is the reverse of Order, so the offset
            // is negated.
            if (this.CurrentSelectedSortDescription.Direction == ListSortDirection.Descending)
            {
                offset *= -1;
            }

            if (this.MarkedSelectedItems != null && this.MarkedSelectedItems.Count == 1 &&
                this.MarkedSelectedItems[0] is ItemPickerItem markedItem)
            {
                // The neighbour is found by Order in the selected view. When moving up from Order
                // 2, this is the item at Order 1.
                var itemPickerItemAtIndex = this.SelectedItemsView.OfType<ItemPickerItem>().FirstOrDefault(it => it.Order == markedItem.Order + offset);
                if (itemPickerItemAtIndex != null)
                {
                    // The neighbour takes the marked item's old Order. With no neighbour only the
                    // marked item moves.
                    itemPickerItemAtIndex.Order = markedItem.Order;
                }

                // In the example, the marked item goes from Order 2 to Order 1, completing the
                // swap.
                markedItem.Order += offset;

                this.UpdateSelectedItems();
                this.RaiseSortCanExecuteChanged();
            }
        }

        private void OnSortDown()
        {
            this.OnSort(false);
        }

        private void OnSortUp()
        {
            this.OnSort(true);
        }

        /// <summary>
        /// Clears the marks in the passed selector; a null parameter does nothing.
        /// </summary>
        private void OnUnmarkAll(MultiSelector selector)
        {
            if (selector != null)
            {
                selector.UnselectAll();
            }
        }

        /// <summary>
        /// Removes every marked selected item from the selection, then closes the gaps left in
        /// Order.
        /// </summary>
        private void OnUnselectItems()
        {
            if (this.MarkedSelectedItems != null && this.MarkedSelectedItems.Count > 0)
            {
                // The deferral keeps each IsSelected write from rebuilding the lists separately.
                using (DeferRefreshViews())
                {
                    foreach (var current in this.MarkedSelectedItems.OfType<ItemPickerItem>())
                    {
                        current.IsSelected = false;
                    }
                }

                // Renumbering runs after the deferral so the refreshed view no longer holds the
                // removed items.
                this.ReOrderSelectedItems();
                this.UpdateSelectedItems();
                this.RaiseCanSelectItems();
            }
        }

        /// <summary>
        /// Refreshes the selected view and the remaining-selection limit, then raises
        /// CanExecuteChanged on the select and unselect commands. These must hold DelegateCommand
        /// instances: a different ICommand makes the explicit cast throw, while null is passed over
        /// by ?.
        /// </summary>
        private void RaiseCanSelectItems()
        {
            // Before any items are loaded there is nothing to refresh.
            if (this.SelectedItemsView == null)
            {
                return;
            }
          
            // The refresh comes first, so the limit and the command state use the current view
            // contents.
            this.SelectedItemsView.Refresh();
            // Recomputes MaxNumberOfSelectableRemainingItems, for example from 2 to 1 after one
            // more item is selected.
            this.CoerceValue(ItemPicker.MaxNumberOfSelectableRemainingItemsProperty);
           
            ((DelegateCommandBase)this.SelectCommand)?.RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.UnselectCommand)?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Asks the move commands to re-query their CanExecute. Both must be non-null
        /// DelegateCommand instances, because the casts here have no null check.
        /// </summary>
        private void RaiseSortCanExecuteChanged()
        {
            ((DelegateCommandBase)this.MoveDownCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)this.MoveUpCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Renumbers the selected wrappers to 0..n-1 in their current Order. For example, Orders 0,
        /// 2 and 5 become 0, 1 and 2.
        /// </summary>
        private void ReOrderSelectedItems()
        {
            if (this.SelectedItemsView == null)
            {
                return;
            }

            // The refresh makes sure the view reflects the current IsSelected values before it is
            // read.
            this.SelectedItemsView.Refresh();
            var itemsCount = 0;

            // Only isRefreshDefered is set, so the Order writes do not each trigger a rebuild
            // through OnItemPropertyChanged.
            using (this.DeferUpdateViews())
            {
                // ToList takes a snapshot first, so changing Order cannot disturb the enumeration
                // of the live-sorted view.
                foreach (var current in this.SelectedItemsView.OfType<ItemPickerItem>().Where(it => it.IsSelected).OrderBy(it => it.Order).ToList())
                {
                    current.Order = itemsCount++;
                }
            }
        }

        /// <summary>
        /// Copies the dialog arguments into this instance. The order matters: Columns and
        /// AvailableItems build the wrappers before the pre-selection looks them up.
        /// </summary>
        private void SetDialogArgs(ItemPickerDialogArgs args)
        {
            // Null titles keep the localized defaults from the property metadata.
            if (args.AvailableTitle != null)
            {
                this.AvailableTitle = args.AvailableTitle;
            }

            if (args.SelectedTitle != null)
            {
                this.SelectedTitle = args.SelectedTitle;
            }

            // Set before AvailableItems, so the wrappers are built with these columns, although
            // each assignment rebuilds them.
            this.Columns = args.Columns;
            this.IsSelectionOrdered = args.IsSelectionOrdered;

            // Creates sourceList and both views through OnItemsChanged.
            this.AvailableItems = args.AvailableItems;
            this.AllowSelectAll = args.AllowSelectAll;
            this.IsSelectionOrdered = args.IsSelectionOrdered;
            this.MaxSelectedItemCount = args.MaxSelectedItemCount;

            this.AllSelectedMessage = args.AllSelectedMessage;
            this.AllSelectedTitle = args.AllSelectedTitle;
            this.SelectionEmptyMessage = args.SelectionEmptyMessage;
            this.SelectionEmptyTitle = args.SelectionEmptyTitle;
            this.EmptyFilteredMessage = args.EmptyFilteredMessage;
            this.EmptyFilteredTitle = args.EmptyFilteredTitle;
            this.SelectCommandTooltip = args.SelectCommandTooltip;
            this.UnselectCommandTooltip = args.UnselectCommandTooltip;
            this.MarkAllCommandTooltip = args.MarkAllCommandTooltip;
            this.UnmarkAllCommandTooltip = args.UnmarkAllCommandTooltip;
            this.MoveDownCommandTooltip = args.MoveDownCommandTooltip;
            this.MoveUpCommandTooltip = args.MoveUpCommandTooltip;

            // Pre-selects the wrappers whose wrapped object is the same reference as one in the
            // args. Unknown objects are ignored, and UpdateSelectedItems below publishes the
            // result.
            if (args.SelectedItems != null)
            {
                foreach (var item in args.SelectedItems)
                {
                    // The == here is reference equality on object, so equal but distinct instances
                    // do not match.
                    var itemPickerItem = this.sourceList?.FirstOrDefault(it => it.WrappedObject == item);
                    if (itemPickerItem != null)
                    {
                        itemPickerItem.IsSelected = true;
                    }
                }
            }

            // These are set after the pre-selection. Setting IsSelectedMemberPath runs the guard
            // in OnIsSelectedMemberPathChanged against the wrappers selected just above.
            this.IsSelectedMemberConverter = args.IsSelectedMemberConverter;
            this.IsSelectedMemberConverterParameter = args.OrderMemberConverterParameter;
            this.IsSelectedMemberPath = args.IsSelectedMemberPath;
            this.OrderMemberConverter = args.OrderMemberConverter;
            this.OrderMemberConverterParameter = args.OrderMemberConverterParameter;
            this.OrderMemberPath = args.OrderMemberPath;
            this.Width = args.Width;
            this.Height = args.Height;

            if (args.SelectionCountFormat != null)
            {
                this.SelectionCountFormat = args.SelectionCountFormat;
            }

            // Builds SelectedItems and both views from the wrapper state set above.
            this.UpdateSelectedItems();
            this.showHelpCommand = args.ShowHelpCommand;
            // Stored last; ShowContentDialog reads the dialog title from it.
            this.dialogArgs = args;
        }

        /// <summary>
        /// Builds a new filtered list and view for one side and stores it under the given read-only
        /// key. The selected side is also sorted by Order and refreshes the selection commands.
        /// </summary>
        private void SetItems(DependencyPropertyKey propertyKey, bool isSelected, TypedList<ItemPickerItem> list)
        {
            // isSelected chooses which cached predicate filters the wrappers into this side.
            var selectedPredicate = isSelected ? this.isSelectedPredicate : this.isNotSelectedPredicate;

            // Takes the first wrapper from the unfiltered list, or null when it is empty, and
            // hands it to the TypedList constructor with the Order property descriptor.
            var it = list.FirstOrDefault();
            list = new TypedList<ItemPickerItem>((from o in list where selectedPredicate.Invoke(o) select o), it, ItemPickerItem.GetOrderPropertyDescriptor());

            // A fresh default view is taken for each new list, so every rebuild starts with no
            // user sort.
            var itemsView = CollectionViewSource.GetDefaultView(list);
            var notifyCollectionChangedSortDescription = (INotifyCollectionChanged)itemsView.SortDescriptions;

            var order = ExpressionFuncTExtensions.GetPropertyName(() => list.First().Order);

            // The selected side is always sorted ascending by Order, which is the single sort
            // CanSort expects.
            if (isSelected)
            {
                itemsView.SortDescriptions.Add(new SortDescription(order, ListSortDirection.Ascending));
            }

            // Watching the sort descriptions lets a user sort on this view disable or enable the
            // move commands.
            if (isSelected && notifyCollectionChangedSortDescription != null)
            {
                notifyCollectionChangedSortDescription.CollectionChanged += this.OnSelectedSortChanged;
            }

            // Where the view supports live shaping, changes to IsSelected and Order re-filter and
            // re-sort it without a full rebuild.
            var liveShaping = itemsView as ICollectionViewLiveShaping;

            if (liveShaping != null)
            {
                liveShaping.LiveFilteringProperties.Add(ExpressionFuncTExtensions.GetPropertyName(() => list.First().IsSelected));
                liveShaping.LiveSortingProperties.Add(order);
                liveShaping.IsLiveFiltering = true;
                liveShaping.IsLiveSorting = true;
            }

            // Publishing the view first is required, because RaiseCanSelectItems returns early
            // while SelectedItemsView is null.
            this.SetValue(propertyKey, itemsView);

            // Only the selected side affects the select limit; UpdateItems and UpdateSelectedItems
            // build it second for that reason.
            if (isSelected)
            {
                this.RaiseCanSelectItems();
            }
        }

        /// <summary>
        /// When the template is applied, the selection of each list part is linked to a new
        /// observable collection that becomes the marked items.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The selections of the two template parts are the marked items the commands work on.
            if (this.GetTemplateChild(PartNameAvailableItemsSelector) is MultiSelector remainingSelector)
            {
                // A new collection per template application replaces any marked list from an
                // earlier template.
                var markedRemaining = new System.Collections.ObjectModel.ObservableCollection<object>();
                // Marking remaining items changes whether select can run, so command state follows
                // each change.
                markedRemaining.CollectionChanged += (sender, e) => this.RaiseCanSelectItems();
                new GARVEREN.Behaviors.SelectedItemsBehavior(remainingSelector, markedRemaining);
                this.MarkedRemainingItems = markedRemaining;
            }

            if (this.GetTemplateChild(PartNameSelectedItemsSelector) is MultiSelector selectedSelector)
            {
                var markedSelected = new System.Collections.ObjectModel.ObservableCollection<object>();
                // Assigning MarkedSelectedItems afterwards runs OnMarkedSelectedItemsChanged,
                // which subscribes the move-command refresh to this collection.
                new GARVEREN.Behaviors.SelectedItemsBehavior(selectedSelector, markedSelected);
                this.MarkedSelectedItems = markedSelected;
            }
        }

        /// <summary>
        /// Shows the dialog like ShowDialog but discards the result.
        /// </summary>
        void IItemPicker.Show(ItemPickerDialogArgs args)
        {
            ((IItemPicker)this).ShowDialog(args);
        }

        /// <summary>
        /// Shows the given picker as the content of an IContentDialog resolved from this instance's
        /// ServiceFactory, owned by the parent window.
        /// </summary>
        private void ShowContentDialog(ItemPicker content, Window parent)
        {
            // Uses the calling instance's ServiceFactory, because the content instance built in
            // ShowDialog has none.
            var contentDialog = ServiceFactory.GetInstance<IContentDialog>();
            // The picker is passed as both content and context, and the title comes from the
            // dialogArgs stored by SetDialogArgs.
            var context = new ContentDialogArgs(content.dialogArgs.DialogTitle, content, content) {Owner = parent, DefaultButton =  DialogDefaultButton.None};
                 
            contentDialog.Show(context);
        }

        /// <summary>
        /// Builds a separate dialog-hosted picker, fills it from args, shows it, then writes the
        /// final selection back into args and clears the copy.
        /// </summary>
        MessageBoxResult IItemPicker.ShowDialog(ItemPickerDialogArgs args)
        {
            // Stays Cancel unless Closed delivers another result before Show returns.
            var res = MessageBoxResult.Cancel;
            EventHandler<ItemPickerClosedEventArgs> closedAction = (sender, eventArgs) => { res = eventArgs.Result; };
            // A new instance is created because only the private constructor with true gets the OK
            // and cancel commands.
            var itemPicker = new ItemPicker(true);
            // Must run before the dialog is shown, since ShowContentDialog reads the title from
            // dialogArgs.
            itemPicker.SetDialogArgs(args);
            ((IItemPicker)itemPicker).Closed += closedAction;
            // The handler is detached right after Show returns, so the result has to arrive during
            // Show.
            this.ShowContentDialog(itemPicker, args.Parent);
            ((IItemPicker)itemPicker).Closed -= closedAction;

            // Copied into a new list before ClearDialogArgs sets SelectedItems to null.
            args.SelectedItems = itemPicker.SelectedItems.Cast<object>().ToList();
            // Clears the copy's references to the caller's data.
            itemPicker.ClearDialogArgs();

            return res;
        }

        /// <summary>
        /// Undoes BindItem for every wrapper: removes its member bindings and stops listening for
        /// its property changes.
        /// </summary>
        private void UnbindItems(IEnumerable<ItemPickerItem> itemPickerItems)
        {
            foreach (var obj in itemPickerItems)
            {
                obj.UnBind();
                obj.PropertyChanged -= this.OnItemPropertyChanged;
            }
        }

        /// <summary>
        /// Sets the item source.
        /// </summary>
        /// <param name="enumerable">The enumerable.</param>
        private void UpdateItems(IEnumerable enumerable)
        {
            // Order numbers the wrappers by their position in the source, starting at 0.
            var order = 0;

            // The old wrappers are unbound and cleared before being dropped, so they stop calling
            // back into this control.
            if (this.sourceList != null)
            {
                this.UnbindItems(this.sourceList);
                this.sourceList.Clear();
                this.sourceList = null;
            }

            // With no items the old views are left in place and nothing more is done.
            if (enumerable == null)
            {
                return;
            }

            // The query is lazy, so order++ runs as the TypedList constructor enumerates it. Three
            // sources give initial Orders 0, 1 and 2.
            var itemPickerItems = from object it in enumerable select this.CreateItem(it, order++);
            sourceList = new TypedList<ItemPickerItem>(itemPickerItems);
            // The remaining side is built first and the selected side second, so the select-limit
            // refresh at the end of SetItems sees the new selected view.
            SetItems(remainingItemsViewPropertyKey, false, sourceList);
            SetItems(selectedItemsViewPropertyKey, true, sourceList);
            // Now that the item count is known, the maximum is capped at it and the remaining
            // limit is recomputed.
            this.CoerceValue(ItemPicker.MaxSelectedItemCountProperty);
            this.CoerceValue(ItemPicker.MaxNumberOfSelectableRemainingItemsProperty);

            // Bound IsSelected values may already select items with raw source indexes as Order,
            // so these are compacted unless Order is itself bound.
            if (!String.IsNullOrEmpty(this.IsSelectedMemberPath) && String.IsNullOrEmpty(this.OrderMemberPath))
            {
                this.ReOrderSelectedItems();
            }
        }

        /// <summary>
        /// Publishes the wrapper state: SelectedItems gets the selected wrapped objects, then both
        /// views are rebuilt.
        /// </summary>
        private void UpdateSelectedItems()
        {
            // With no items loaded the selection is emptied, if there is a list to empty.
            if (this.sourceList == null)
            {
                this.SelectedItems?.Clear();
                return;
            }

            // Source order by default; ordered mode sorts by Order instead. For example, wrappers
            // with Orders 2 and 0 come out as 0 then 2.
            var selectedItems = from it in this.sourceList where it.IsSelected select it;

            if (this.IsSelectionOrdered)
            {
                selectedItems = from it in selectedItems orderby it.Order ascending select it;
            }

            // The collection instance is kept and synced in place, so outside bindings and the
            // CollectionChanged subscription stay attached.
            if (this.SelectedItems is DeferrableObservableCollection<object> collection)
            {
                using (collection.DeferUpdates())
                {
                    collection.SyncFrom(selectedItems.Select(it => it.WrappedObject));
                }
            }
            else
            {
                // Any other list is replaced with a new List; OnSelectedItemsChanged then
                // subscribes only if it can notify, which a List cannot.
                this.SelectedItems = (from it in selectedItems select it.WrappedObject).ToList();
            }

            // Rebuilding the views replaces their lists, so any user sort on the old selected view
            // is lost.
            SetItems(remainingItemsViewPropertyKey, false, this.sourceList);
            SetItems(selectedItemsViewPropertyKey, true, this.sourceList);
        }

        /// <summary>
        /// Always null, so no property is ever reported as invalid.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get { return null; }
        }

        /// <summary>
        /// Scope object for batch changes: it sets isRefreshDefered and defers refresh of the given
        /// views until it is disposed.
        /// </summary>
        private class DeferRefreshDisposable : IDisposable
        {
            private readonly ICollectionView[] collectionViews;

            private readonly IDisposable[] disposables;

            private readonly ItemPicker itemPicker;

            public DeferRefreshDisposable(ItemPicker itemPicker, params ICollectionView[] collectionViews)
            {
                this.itemPicker = itemPicker;
                // The flag is a single bool rather than a count, so any Dispose sets it back to
                // false.
                this.itemPicker.isRefreshDefered = true;

                // Null views are dropped, so a deferral can start before the views exist.
                this.collectionViews = collectionViews.Where(it => it != null).ToArray();
                // Each non-null view gets a DeferRefresh token, which triggers a refresh of that
                // view when it is disposed.
                this.disposables = this.collectionViews.Select(it => it.DeferRefresh()).ToArray();
            }

            /// <summary>
            /// Ends the deferral: disposing the tokens refreshes the views, and only then is the
            /// flag cleared.
            /// </summary>
            public void Dispose()
            {
                if (disposables != null)
                {
                    foreach (var it in disposables.Where(it => it != null))
                    {
                        it.Dispose();
                    }
                }

                // Cleared after the views have refreshed, so property and collection changes
                // raised during that refresh are still ignored.
                this.itemPicker.isRefreshDefered = false;
            }
        }
    }
}

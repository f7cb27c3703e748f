/*
 * A Selector that shows three neighbouring items of a stage service's list (previous, current and
 * next) in template slots and slides between them. SetItems copies the service's items into
 * ItemsSource and rebuilds the id-to-index map, while GetContent creates one StageScrollerItem
 * container per item on first use and caches it. Slide commands placed on each container lead to
 * OnSlide, which checks bounds, lets the old item veto, runs the from/to commands and sets
 * SelectedIndex. The SelectedIndex change callback then either animates the root sideways or
 * refreshes the slots at once, and after an animation RefreshViewPort puts the slots back around
 * the new selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Ixtera.GARVEREN.Commands;
using Ixtera.GARVEREN.Skins;

namespace Ixtera.GARVEREN.Controls
{
  /// <summary>
  /// All four parts are required: EnsureTemplateParts makes index changes and viewport refreshes do
  /// nothing until every one of them has been found.
  /// </summary>
  [TemplatePart(Name = "PART_CurrentItem", Type = typeof(ContentControl))]
  [TemplatePart(Name = "PART_PreviousItem", Type = typeof(ContentControl))]
  [TemplatePart(Name = "PART_NextItem", Type = typeof(ContentControl))]
  [TemplatePart(Name = "PART_Root", Type = typeof(FrameworkElement))]
  public class FlipControl : Selector
  {
    #region Constructors (Public)
    static FlipControl()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(FlipControl), new FrameworkPropertyMetadata(typeof(FlipControl)));
      // Keeps -1 as the default (no selection) and sends every change of the inherited
      // SelectedIndex through OnSelectedIndexChanged, which drives the view.
      SelectedIndexProperty.OverrideMetadata(typeof(FlipControl), new FrameworkPropertyMetadata(-1, OnSelectedIndexChanged));
    }

    public FlipControl()
    {
    }
    #endregion

    #region Properties (Public - DependencyProperty)
    /// <summary>
    /// Identifies the 'StageService' dependency property.
    /// </summary>
    internal static readonly DependencyProperty StageServiceProperty = DependencyProperty.Register("StageService", typeof(IStageService), typeof(FlipControl), new PropertyMetadata(null, OnStageServicePropertyChanged));

    /// <summary>
    /// Identifies the <see cref="AnimationTime"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty AnimationTimeProperty = DependencyProperty.Register("AnimationTime", typeof(int), typeof(FlipControl), new PropertyMetadata(0));

    /// <summary>
    /// Gets or sets the navigate from command.
    /// </summary>
    /// <value>The navigate from command.</value>
    public static readonly DependencyProperty NavigateFromCommandProperty = DependencyProperty.Register("NavigateFromCommand", typeof(ICommand), typeof(FlipControl), new PropertyMetadata(null));

    /// <summary>
    /// Gets or sets the navigate to command.
    /// </summary>
    /// <value>The navigate to command.</value>
    public static readonly DependencyProperty NavigateToCommandProperty = DependencyProperty.Register("NavigateToCommand", typeof(ICommand), typeof(FlipControl), new PropertyMetadata(null));

    /// <summary>
    /// Identifies the 'NextVisibility' dependency property.
    /// </summary>
    public static readonly DependencyProperty NextVisibilityProperty = DependencyProperty.Register("NextVisibility", typeof(Visibility), typeof(FlipControl), new PropertyMetadata(Visibility.Visible));

    /// <summary>
    /// Identifies the 'PreviousVisibility' dependency property.
    /// </summary>
    public static readonly DependencyProperty PreviousVisibilityProperty = DependencyProperty.Register("PreviousVisibility", typeof(Visibility), typeof(FlipControl), new PropertyMetadata(Visibility.Visible));

    /// <summary>
    /// Identifies the <see cref="SideBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SideBrushProperty = DependencyProperty.Register("SideBrush", typeof(Brush), typeof(FlipControl), new PropertyMetadata(null));

    /// <summary>
    /// Identifies the <see cref="SideContentWidth"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SideContentWidthProperty = DependencyProperty.Register("SideContentWidth", typeof(double), typeof(FlipControl), new PropertyMetadata(0.0));

    /// <summary>
    /// Gets or sets the animation time (in milliseconds) of the transition.
    /// </summary>
    /// <value>The animation time.</value>
    public int AnimationTime
    {
      get { return (int)GetValue(AnimationTimeProperty); }
      set { SetValue(AnimationTimeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the navigate from command.
    /// </summary>
    /// <value>The navigate from command.</value>
    public ICommand NavigateFromCommand
    {
      get { return (ICommand)GetValue(NavigateFromCommandProperty); }
      set { SetValue(NavigateFromCommandProperty, value); }
    }

    /// <summary>
    /// Gets or sets the navigate to command.
    /// </summary>
    /// <value>The navigate to command.</value>
    public ICommand NavigateToCommand
    {
      get { return (ICommand)GetValue(NavigateToCommandProperty); }
      set { SetValue(NavigateToCommandProperty, value); }
    }

    /// <summary>
    /// Gets or sets the visibility for the next or right item content.
    /// </summary>
    /// <value>The visibility for the next or right item content.</value>
    public Visibility NextVisibility
    {
      get { return (Visibility)GetValue(NextVisibilityProperty); }
      set { SetValue(NextVisibilityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the visibility for the previous or left item content.
    /// </summary>
    /// <value>The visibility for the previous or left item content.</value>
    public Visibility PreviousVisibility
    {
      get { return (Visibility)GetValue(PreviousVisibilityProperty); }
      set { SetValue(PreviousVisibilityProperty, value); }
    }

    /// <summary>
    /// Gets or sets the brush of the navigation sides.
    /// </summary>
    /// <value>
    /// The <see cref="Brush"/> of the navigation sides.
    /// </value>
    public Brush SideBrush
    {
      get { return (Brush)GetValue(SideBrushProperty); }
      set { SetValue(SideBrushProperty, value); }
    }

    /// <summary>
    /// Gets or sets the width of the left or right item content.
    /// </summary>
    /// <value>
    /// The width of the left or right item content.
    /// </value>
    public double SideContentWidth
    {
      get { return (double)GetValue(SideContentWidthProperty); }
      set { SetValue(SideContentWidthProperty, value); }
    }
    #endregion
    #region Properties (Internal)
    /// <summary>
    /// Setting this moves the ModuleIsEnabledChanged subscription from the old service to the new
    /// one and reloads the items.
    /// </summary>
    internal IStageService StageService
    {
      get { return (IStageService)GetValue(StageServiceProperty); }
      set { SetValue(StageServiceProperty, value); }
    }
    #endregion
    #region Properties (Private)
    /// <summary>
    /// Each read builds a new command; PrepareContainerForItem reads it once per container. A left
    /// slide moves to the next higher index (see CanNavigateLeft).
    /// </summary>
    private ICommand SlideLeftCommand
    {
      get { return new DelegateCommand<NavigationTarget>(OnSlideLeft); }
    }

    private ICommand SlideRightCommand
    {
      get { return new DelegateCommand<NavigationTarget>(OnSlideRight); }
    }
    #endregion
    #region Overrides (Public)
    /// <summary>
    /// Parts are fetched with "as", so a missing or mistyped part stays null and is caught later by
    /// EnsureTemplateParts.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      PART_PreviousItem = GetTemplateChild("PART_PreviousItem") as ContentControl;
      PART_NextItem = GetTemplateChild("PART_NextItem") as ContentControl;
      PART_CurrentItem = GetTemplateChild("PART_CurrentItem") as ContentControl;
      PART_Root = GetTemplateChild("PART_Root") as FrameworkElement;

      Loaded += OnLoaded;
      SizeChanged += OnSizeChanged;
    }
    #endregion
    #region methods (public)
    /// <summary>
    /// Sets the selection to match the item that has the specified id.
    /// </summary>
    /// <param name="id">An id of an item.</param>
    public void ScrollToId(string id)
    {
      // Null or empty ids are ignored, and ids that are not in the map are only written to the
      // console.
      if (string.IsNullOrEmpty(id))
      {
        return;
      }

      if (!idToIndex.ContainsKey(id))
      {
        Console.WriteLine("id {0} not found in Items", id);
        return;
      }
      int index = idToIndex[id];
      if (index < 0)
      {
        return;
      }

      // The current item may cancel leaving it; in that case the selection stays as it is.
      if (!NotifyNavigatingFrom(SelectedIndex))
      {
        return;
      }

      // With animation off, the change callback refreshes the slots directly instead of sliding.
      // If index equals the current SelectedIndex, the value does not change and no callback or
      // refresh happens.
      useAnimation = false;
      SetCurrentValue(SelectedIndexProperty, index);
    }
    #endregion
    #region methods (private static)
    private static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      FlipControl flipControl = d as FlipControl;
      if (flipControl == null)
      {
        return;
      }

      flipControl.OnSelectedIndexChanged(e);
    }

    /// <summary>
    /// Unhooks the old service before hooking the new one so that module changes are not handled
    /// twice. A null new value leaves the control with no subscription and the item list as it was.
    /// </summary>
    private static void OnStageServicePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      FlipControl flipControl = d as FlipControl;
      if (flipControl == null)
      {
        return;
      }

      IStageService oldService = e.OldValue as IStageService;
      if (oldService != null)
      {
        oldService.ModuleIsEnabledChanged -= flipControl.OnModuleIsEnabledChanged;
      }

      if (e.NewValue == null)
      {
        return;
      }

      // The property already returns the new value here, so this subscribes the new service.
      flipControl.StageService.ModuleIsEnabledChanged += flipControl.OnModuleIsEnabledChanged;

      flipControl.SetItems();
    }
    #endregion
    #region methods (private)
    /// <summary>
    /// True while a higher index exists: with 3 items, index 1 gives 1 &lt; 2 (allowed), and index
    /// 2 gives 2 &lt; 2 (refused).
    /// </summary>
    private bool CanNavigateLeft()
    {
      return (SelectedIndex < Items.Count - 1);
    }

    /// <summary>
    /// Needs index 1 or more; with index 0 or -1 (no selection) a right slide is refused.
    /// </summary>
    private bool CanNavigateRight()
    {
      return (SelectedIndex > 0);
    }

    private bool EnsureTemplateParts()
    {
      return (PART_CurrentItem != null && PART_NextItem != null && PART_PreviousItem != null && PART_Root != null);
    }

    /// <summary>
    /// Without a source, the binding resolves against the target's DataContext.
    /// </summary>
    private BindingBase GetBinding(string propertyName, object source = null)
    {
      Binding binding = new Binding(propertyName);
      if (source != null)
      {
        binding.Source = source;
      }

      return binding;
    }

    private StageScrollerItem GetContainerForItem()
    {
      return new StageScrollerItem();
    }

    /// <summary>
    /// Containers are cached per item, so an item that moves from the next slot to the current slot
    /// keeps the same container. Out-of-range slots get null.
    /// </summary>
    private StageScrollerItem GetContent(object item)
    {
      if (item == null)
      {
        return null;
      }

      if (stageItems.ContainsKey(item))
      {
        return stageItems[item];
      }

      StageScrollerItem container = GetContainerForItem();
      stageItems.Add(item, container);
      PrepareContainerForItem(container, item);

      return container;
    }

    private object GetItemAt(int index)
    {
      if (index < 0 || index >= Items.Count)
      {
        return null;
      }

      return Items[index];
    }

    /// <summary>
    /// Shows the selection made before loading, then unsubscribes so that this runs only once.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      if (SelectedIndex > -1)
      {
        RefreshViewPort(SelectedIndex);
      }

      Loaded -= OnLoaded;
    }

    /// <summary>
    /// Remembers the current item only if it is still enabled, drops cached containers whose items
    /// are no longer in the service, reloads the list and id map, and refreshes the side content of
    /// the containers that remain. It then selects the remembered item again by id, or clears the
    /// selection.
    /// </summary>
    private void OnModuleIsEnabledChanged()
    {
      IStageScrollerItem enabledModule = null;
      IStageScrollerItem selectedModule = currentObject as IStageScrollerItem;
      if (selectedModule != null && selectedModule.IsEnabled)
      {
        enabledModule = selectedModule;
      }

      List<KeyValuePair<object, StageScrollerItem>> toBeRemoved = stageItems.Where(pair => !StageService.Items.Contains(pair.Key as IStageScrollerItem)).ToList();
      foreach (var pair in toBeRemoved)
      {
        stageItems.Remove(pair.Key);
      }
      SetItems();

      foreach (var pair in stageItems)
      {
        pair.Value.SetSideContentLeft(pair.Key as IStageScrollerItem);
        pair.Value.SetSideContentRight(pair.Key as IStageScrollerItem);
      }

      if (enabledModule == null)
      {
        SetCurrentValue(SelectedIndexProperty, -1);
        // Needed because the change callback ignores -1; without this call the old items would
        // stay in the slots.
        RefreshViewPort(-1);
      }
      else
      {
        // The lookup runs after SetItems, so it gets the new position. For example, an item at
        // index 3 moves to 2 if a module before it is removed.
        SetCurrentValue(SelectedIndexProperty, idToIndex[enabledModule.Id]);
      }
    }

    /// <summary>
    /// Template parts must be present, and new indices outside 0..Items.Count-1 (including -1)
    /// leave the view unchanged.
    /// </summary>
    private void OnSelectedIndexChanged(DependencyPropertyChangedEventArgs e)
    {
      if (!EnsureTemplateParts())
      {
        return;
      }

      int oldIndex = (int)e.OldValue;
      int newIndex = (int)e.NewValue;
      if ((int)e.NewValue < 0 || (int)e.NewValue >= Items.Count)
      {
        return;
      }

      if (useAnimation)
      {
        SetVisibility(oldIndex, newIndex);
        // Moving forward, for example from 1 to 2, shifts the root by -ActualWidth so that the
        // next slot, placed at +ActualWidth, ends at 0. Moving back shifts it by +ActualWidth.
        // fromValue keeps its default of 0, so the slide starts from the resting position.
        double toValue = (oldIndex < newIndex) ? -ActualWidth : ActualWidth;
        RunSlideAnimation(toValue, fromValue);
      }
      else
      {
        RefreshViewPort(newIndex);
      }
    }

    /// <summary>
    /// The side slots are offset by ActualWidth, so a resize has to place them again.
    /// </summary>
    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      RefreshViewPort(SelectedIndex);
    }

    /// <summary>
    /// A null target is ignored. A direction that is neither Left nor Right leaves newIndex equal
    /// to oldIndex and also returns.
    /// </summary>
    private void OnSlide(NavigationTarget target, SlideDirection slideDirection)
    {
      if (target == null)
      {
        return;
      }

      int oldIndex = SelectedIndex;
      int newIndex = oldIndex;
      switch (slideDirection)
      {
      case SlideDirection.Left:
        if (!CanNavigateLeft())
        {
          return;
        }

        newIndex = SelectedIndex + 1;
        break;
      case SlideDirection.Right:
        if (!CanNavigateRight())
        {
          return;
        }

        newIndex = SelectedIndex - 1;
        break;
      }

      if (oldIndex == newIndex)
      {
        return;
      }

      // Vetoed navigation stops before any to-command runs or the index changes.
      if (!NotifyNavigatingFrom(oldIndex))
      {
        return;
      }

      NotifyNavigatingTo(target);

      useAnimation = true;
      // Animation is enabled before the index is set, because the change callback reads the flag
      // at once.
      SetCurrentValue(SelectedIndexProperty, newIndex);

      // Indexes StageService.Items directly; this relies on ItemsSource being the copy made from
      // it in the same order by SetItems.
      IStageScrollerItem stageItem = StageService.Items[newIndex];
      stageItem.RequestNavigate(target.Id);
    }

    private void OnSlideLeft(NavigationTarget target)
    {
      OnSlide(target, SlideDirection.Left);
    }

    private void OnSlideRight(NavigationTarget target)
    {
      OnSlide(target, SlideDirection.Right);
    }

    /// <summary>
    /// Runs the base Selector preparation, then wires only IStageScrollerItem items: data context,
    /// slide commands, service, content and side content. Side width and brush are bound to this
    /// control, so later changes reach every container.
    /// </summary>
    private void PrepareContainerForItem(StageScrollerItem container, object item)
    {
      base.PrepareContainerForItemOverride(container, item);

      IStageScrollerItem stagedItem = item as IStageScrollerItem;
      if (container == null || stagedItem == null)
      {
        return;
      }

      container.DataContext = item;
      container.SetValue(StageScrollerItem.SlideLeftCommandProperty, SlideLeftCommand);
      container.SetValue(StageScrollerItem.SlideRightCommandProperty, SlideRightCommand);
      container.SetValue(StageScrollerItem.StageItemServiceProperty, StageService);
      container.SetCurrentValue(StageScrollerItem.ContentProperty, stagedItem);

      container.SetSideContentLeft(stagedItem);
      container.SetSideContentRight(stagedItem);

      container.SetBinding(StageScrollerItem.SideContentWidthProperty, GetBinding("SideContentWidth", this));
      container.SetBinding(StageScrollerItem.SideBrushProperty, GetBinding("SideBrush", this));
    }

    /// <summary>
    /// Puts the previous slot one width to the left and the next slot one width to the right, and
    /// resets the root to a new zero translation, which clears the offset left by an animation. It
    /// then fills the slots; at index 0, for example, the previous slot gets null.
    /// </summary>
    private void RefreshViewPort(int selectedIndex)
    {
      if (!EnsureTemplateParts())
      {
        return;
      }

      Canvas.SetLeft(PART_PreviousItem, -ActualWidth);
      Canvas.SetLeft(PART_NextItem, ActualWidth);

      PART_Root.RenderTransform = new TranslateTransform();

      object currentItem = GetItemAt(selectedIndex);
      object nextItem = GetItemAt(selectedIndex + 1);
      object previousItem = GetItemAt(selectedIndex - 1);

      PART_NextItem.Content = GetContent(nextItem);
      PART_CurrentItem.Content = GetContent(currentItem);
      PART_PreviousItem.Content = GetContent(previousItem);

      // Stored so that OnModuleIsEnabledChanged can find the shown item again after the list
      // changes.
      currentObject = currentItem;

      // Both side slots stay hidden while at rest; SetVisibility shows one only for the length of
      // a slide.
      SetCurrentValue(NextVisibilityProperty, Visibility.Hidden);
      SetCurrentValue(PreviousVisibilityProperty, Visibility.Hidden);
    }

    private void RunSlideAnimation(double toValue, double fromValue = 0)
    {
      // The root is given a TranslateTransform before AnimationFactory builds the storyboard for
      // PART_Root.
      if (!(PART_Root.RenderTransform is TranslateTransform))
      {
        PART_Root.RenderTransform = new TranslateTransform();
      }

      // With animations turned off in the skin settings, the duration is 0 and the slide ends at
      // once.
      int time = SkinSettings.AreAnimationsEnabled ? AnimationTime : 0;
      var storyboard = AnimationFactory.Instance.GetAnimation(PART_Root, toValue, fromValue, time);
      storyboard.Completed += (s, e) =>
      {
        // Waits 50 ms on the dispatcher, then rebuilds the slots around whatever SelectedIndex is
        // at that moment.
        Dispatcher.DelayInvoke(50, () =>
        {
          RefreshViewPort(SelectedIndex);
        });
      };

      storyboard.Begin();
    }

    /// <summary>
    /// A missing service leaves items and map unchanged. Dictionary.Add throws on a duplicate Id.
    /// </summary>
    private void SetItems()
    {
      if (StageService == null)
      {
        return;
      }

      List<IStageScrollerItem> items = StageService.Items.ToList();
      SetCurrentValue(ItemsSourceProperty, items);

      idToIndex.Clear();
      for (int i = 0; i < items.Count; i++)
      {
        idToIndex.Add(items[i].Id, i);
      }
    }

    /// <summary>
    /// Shows only the slot that slides into view: the next slot for a forward move, the previous
    /// slot otherwise.
    /// </summary>
    private void SetVisibility(int oldIndex, int newIndex)
    {
      if (oldIndex < newIndex)
      {
        SetCurrentValue(NextVisibilityProperty, Visibility.Visible);
      }
      else
      {
        SetCurrentValue(PreviousVisibilityProperty, Visibility.Visible);
      }
    }

    /// <summary>
    /// Returns true when there is no selection (-1) or nobody cancels. A navigation-aware old item
    /// can cancel through CancelEventArgs. The from-command runs only when navigation goes ahead.
    /// </summary>
    private bool NotifyNavigatingFrom(int oldIndex)
    {
      if (oldIndex < 0)
      {
        return true;
      }

      IStageScrollerItem oldItem = StageService.Items[oldIndex];
      IStageScrollerNavigationAware aware = oldItem as IStageScrollerNavigationAware;
      if (aware != null)
      {
        var cancelEventArgs = new CancelEventArgs();
        aware.OnNavigatingFrom(oldItem.Id, cancelEventArgs);
        if (cancelEventArgs.Cancel)
        {
          return false;
        }
      }

      NavigateFromCommand?.Execute(oldItem.Id);

      return true;
    }

    private void NotifyNavigatingTo(NavigationTarget target)
    {
      NavigateToCommand?.Execute(target.Id);
    }
    #endregion

    #region Fields (Private)
    /// <summary>
    /// Maps each item Id to its position in ItemsSource; it is rebuilt by every SetItems call.
    /// </summary>
    private readonly Dictionary<string, int> idToIndex = new Dictionary<string, int>();
    private readonly double fromValue;
    /// <summary>
    /// Cache of containers keyed by item; entries are removed only in OnModuleIsEnabledChanged.
    /// </summary>
    private readonly Dictionary<object, StageScrollerItem> stageItems = new Dictionary<object, StageScrollerItem>();

    #region UI Elements
    private ContentControl PART_CurrentItem;
    private ContentControl PART_NextItem;
    private ContentControl PART_PreviousItem;
    private FrameworkElement PART_Root;
    #endregion
    private object currentObject;
    /// <summary>
    /// Decides whether the next index change slides or jumps; OnSlide sets it to true and
    /// ScrollToId sets it to false.
    /// </summary>
    private bool useAnimation = true;
    #endregion
  }
}

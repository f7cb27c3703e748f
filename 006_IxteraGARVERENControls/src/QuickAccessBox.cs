/*
 * Shows a quick-access button next to a toggle button whose popup lists the control's items, and
 * can widen the control to fit its widest item. OnApplyTemplate stores the template parts and
 * hooks Loaded and the double-click filter. On Loaded, when IsWidthDependingOnMenuItemWidth is
 * true, SetWidthToMenuItemsWidth checks the toggle to open the popup once. It then measures every
 * item container once they exist, raises MinWidth and unchecks the toggle again. While the popup
 * is open, the item collection's current item follows the keyboard: opening focuses it, and Up and
 * Down move it by one and focus the new item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// This class represents a quick access in the user interface. It extends an items control. 
    /// </summary>
    [TemplatePart(Name = "PART_QuickAccessButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    [TemplatePart(Name = "PART_ToggleButton", Type = typeof(ToggleButton))]
    public class QuickAccessBox : ItemsControl
    {
        /// <summary>
        /// These template parts are found in OnApplyTemplate. Only the quick-access button is
        /// required, so the other three may stay null, and every use of the popup or the list view
        /// checks for that first.
        /// </summary>
        private Popup PART_Popup;

        private ListView PART_PopupListView;

        private Button PART_QuickAccessButton;

        private ToggleButton PART_ToggleButton;

        /// <summary>
        /// Gets or sets the width correction.
        /// </summary>
        public static readonly DependencyProperty WidthCorrectionProperty;

        /// <summary>
        /// Gets or sets whether the width is dependent on the menuItems width.
        /// </summary>
        public static readonly DependencyProperty IsWidthDependingOnMenuItemWidthProperty;

        /// <summary>
        /// Gets or sets the quick access command.
        /// </summary>
        public static readonly DependencyProperty QuickAccessCommandProperty;

        /// <summary>
        /// Gets or sets the quick access command parameter.
        /// </summary>
        public static readonly DependencyProperty QuickAccessCommandParameterProperty;

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty;

        /// <summary> 
        /// Gets or sets whether preventMouseDoubleClickFromBubbling. 
        /// </summary>
        public static readonly DependencyProperty PreventMouseDoubleClickFromBubblingProperty;

        /// <summary>
        /// Gets or sets the icon style.
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty;

        /// <summary>
        /// Gets or sets the popup horizontal offset
        /// </summary> 
        public static readonly DependencyProperty PopupHorizontalOffsetProperty;

        /// <summary>
        /// Gets or sets the popup placement.
        /// </summary> 
        public static readonly DependencyProperty PopupPlacementProperty;

        /// <summary>
        /// Gets or sets the popup vertical offset.
        /// </summary> 
        public static readonly DependencyProperty PopupVerticalOffsetProperty;

        /// <summary>
        /// Gets or sets the quickaccess icon style.
        /// </summary>
        public static readonly DependencyProperty QuickAccessIconStyleProperty;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickAccessBox"/> class. 
        /// </summary>
        static QuickAccessBox()
        {
            // Extra width added to the widest measured item before it becomes MinWidth, or added
            // to the popup's MinWidth when the control is already wide enough.
            WidthCorrectionProperty = DependencyProperty.Register("WidthCorrection",
                                                                     typeof(double),
                                                                     typeof(QuickAccessBox),
                                                                     new FrameworkPropertyMetadata(3.0));

            // True by default, so OnLoaded sizes the control to its items without any setting.
            // Setting it to true later resizes again through the callback.
            IsWidthDependingOnMenuItemWidthProperty = DependencyProperty.Register("IsWidthDependingOnMenuItemWidth",
                                                                    typeof(bool),
                                                                    typeof(QuickAccessBox),
                                                                    new FrameworkPropertyMetadata(true, OnIsWidthDependingOnMenuItemWidthChangedCallback));

            // The command and its parameter are pushed onto the quick-access button by their
            // callbacks whenever they change after the button has been found.
            QuickAccessCommandProperty = DependencyProperty.Register("QuickAccessCommand",
                                                                    typeof(ICommand),
                                                                    typeof(QuickAccessBox),
                                                                    new FrameworkPropertyMetadata(null, OnLogoutCommandChangedCallback));

            QuickAccessCommandParameterProperty = DependencyProperty.Register("QuickAccessCommandParameter",
                                                            typeof(object),
                                                            typeof(QuickAccessBox),
                                                            new FrameworkPropertyMetadata(null, OnLogoutCommandParameterChangedCallback));

            CaptionProperty = DependencyProperty.Register("Caption",
                                                            typeof(string),
                                                            typeof(QuickAccessBox),
                                                            new FrameworkPropertyMetadata(null));
            
            // Default true. The callback adds or removes the double-click filter on the
            // quick-access button itself.
            PreventMouseDoubleClickFromBubblingProperty = DependencyProperty.Register("PreventMouseDoubleClickFromBubbling",
                                                                typeof(bool),
                                                                typeof(QuickAccessBox),
                                                                new FrameworkPropertyMetadata(true, OnPreventMouseDoubleClickFromBubblingChangedCallback));

            IconStyleProperty = DependencyProperty.Register("IconStyle",
                                                            typeof(Style),
                                                            typeof(QuickAccessBox),
                                                            new FrameworkPropertyMetadata(null));

            PopupHorizontalOffsetProperty = DependencyProperty.Register("PopupHorizontalOffset",
                                                            typeof(double),
                                                            typeof(QuickAccessBox),
                                                            new FrameworkPropertyMetadata(0.0));

            PopupPlacementProperty = DependencyProperty.Register("PopupPlacement",
                                                                typeof(PlacementMode),
                                                                typeof(QuickAccessBox),
                                                                new FrameworkPropertyMetadata(PlacementMode.Bottom));

            PopupVerticalOffsetProperty = DependencyProperty.Register("PopupVerticalOffset",
                                                            typeof(double),
                                                            typeof(QuickAccessBox),
                                                            new FrameworkPropertyMetadata(0.0));

            QuickAccessIconStyleProperty = DependencyProperty.Register("QuickAccessIconStyle",
                                                            typeof(Style),
                                                            typeof(QuickAccessBox),
                                                            new FrameworkPropertyMetadata(null));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(QuickAccessBox), new FrameworkPropertyMetadata(typeof(QuickAccessBox)));
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Caption
        {
            get
            {
                return (string)GetValue(CaptionProperty);
            }
            set
            {
                SetValue(CaptionProperty, value);
            }
        }

        /// <summary> 
        /// Gets or sets the icon style. 
        /// </summary>
        public Style IconStyle
        {
            get
            {
                return (Style)GetValue(IconStyleProperty);
            }
            set
            {
                SetValue(IconStyleProperty, value);
            }
        }
        
        /// <summary> 
        /// Gets or sets whether the width is dependent on the menuItems width.
        /// </summary> 
        public bool IsWidthDependingOnMenuItemWidth
        {
            get
            {
                return (bool)GetValue(IsWidthDependingOnMenuItemWidthProperty);
            }
            set
            {
                SetValue(IsWidthDependingOnMenuItemWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the popup horizontal offset
        /// </summary> 
        public double PopupHorizontalOffset
        {
            get
            {
                return (double)GetValue(PopupHorizontalOffsetProperty);
            }
            set
            {
                SetValue(PopupHorizontalOffsetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the popup placement.
        /// </summary> 
        public PlacementMode PopupPlacement
        {
            get
            {
                return (PlacementMode)GetValue(PopupPlacementProperty);
            }
            set
            {
                SetValue(PopupPlacementProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the popup vertical offset.
        /// </summary> 
        public double PopupVerticalOffset
        {
            get
            {
                return (double)GetValue(PopupVerticalOffsetProperty);
            }
            set
            {
                SetValue(PopupVerticalOffsetProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether preventMouseDoubleClickFromBubbling. 
        /// </summary>
        public bool PreventMouseDoubleClickFromBubbling
        {
            get
            {
                return (bool)GetValue(PreventMouseDoubleClickFromBubblingProperty);
            }
            set
            {
                SetValue(PreventMouseDoubleClickFromBubblingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the quick access command.
        /// </summary>
        public ICommand QuickAccessCommand
        {
            get
            {
                return (ICommand)GetValue(QuickAccessCommandProperty);
            }
            set
            {
                SetValue(QuickAccessCommandProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the quick access command parameter.
        /// </summary>
        public object QuickAccessCommandParameter
        {
            get
            {
                return GetValue(QuickAccessCommandParameterProperty);
            }
            set
            {
                SetValue(QuickAccessCommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the quickaccess icon style.
        /// </summary> 
        public Style QuickAccessIconStyle
        {
            get
            {
                return (Style)GetValue(QuickAccessIconStyleProperty);
            }
            set
            {
                SetValue(QuickAccessIconStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the width correction.
        /// </summary>
        public double WidthCorrection
        {
            get
            {
                return (double)GetValue(WidthCorrectionProperty);
            }
            set
            {
                SetValue(WidthCorrectionProperty, value);
            }
        }

        /// <summary>
        /// Looks up the template parts and attaches the event handlers.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Only the quick-access button is required, and a template without it throws a
            // NullReferenceException naming the part.
            PART_QuickAccessButton = GetTemplateChild("PART_QuickAccessButton") as Button;
            if (PART_QuickAccessButton == null)
            {
                throw new NullReferenceException("PART_QuickAccessButton");
            }

            PART_ToggleButton = GetTemplateChild("PART_ToggleButton") as ToggleButton;

            PART_Popup = GetTemplateChild("PART_Popup") as Popup;

            // The Opened handler and the list view lookup only happen when the template has a
            // popup. PART_PopupListView is found by name and may still be null.
            if (PART_Popup != null)
            {
                PART_Popup.Measure(new Size(double.MaxValue, double.MaxValue));
                PART_Popup.Opened += PartPopupOnOpened;

                PART_PopupListView = GetTemplateChild("PART_PopupListView") as ListView;
            }

            // Loaded drives the first width adjustment, because the
            // IsWidthDependingOnMenuItemWidth callback does not fire for its default value. The
            // preview handler swallows double clicks on the quick-access button while
            // PreventMouseDoubleClickFromBubbling is true.
            Loaded += OnLoaded;
            if (PreventMouseDoubleClickFromBubbling)
            {
                PART_QuickAccessButton.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            }
        }

        /// <summary>
        /// Focus goes first to the list view and then to the collection's current item if it is a
        /// DropDownMenuItem, so keyboard input starts at the current item.
        /// </summary>
        private void PartPopupOnOpened(object sender, EventArgs eventArgs)
        {
            if (PART_PopupListView != null)
            {
                PART_PopupListView.Focus();
            }
            DropDownMenuItem dropDownMenuItem = Items.CurrentItem as DropDownMenuItem;
            if (dropDownMenuItem != null)
            {
                dropDownMenuItem.SetFocus();
            }
        }

        /// <summary>
        /// It overrides the OnPreviewKeyDown.
        /// </summary>
        /// <param name="e">Event information.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            //  If was opened on a specific item, test if Escape
            if (e.Key == Key.Escape)
            {
                // Temporary fix, in case we are in an infinite loop, try to quit it.
                if (PART_Popup != null)
                {
                    PART_Popup.IsOpen = false;
                }
                // Escape closes the popup and hands focus to the toggle button.
                if (PART_ToggleButton != null)
                {
                    PART_ToggleButton.Focus();
                }
            }
            else if (e.Key == Key.Down)
            {
                // The index check stops the current item from moving past the last one. With three
                // items, Down at index 1 moves to index 2, while Down at index 2 fails the check
                // because 2 is not below 3 - 1.
                if (Items.IndexOf(Items.CurrentItem) < Items.Count - 1 && Items.MoveCurrentToNext())
                {
                    var dropDownMenuItem = Items.CurrentItem as DropDownMenuItem;
                    if (dropDownMenuItem != null)
                    {
                        dropDownMenuItem.SetFocus();
                    }
                }
            }
            else if (e.Key == Key.Up)
            {
                // This mirrors Down: at index 0 the check fails, so the first item stays current.
                if (Items.IndexOf(Items.CurrentItem) > 0 && Items.MoveCurrentToPrevious())
                {
                    var dropDownMenuItem = Items.CurrentItem as DropDownMenuItem;
                    if (dropDownMenuItem != null)
                    {
                        dropDownMenuItem.SetFocus();
                    }
                }
            }

            // These keys are never marked handled here, so the base class and the elements the
            // event tunnels to still receive Escape, Up and Down.
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Only a change to true resizes, so setting the property to false leaves any MinWidth
        /// already applied in place.
        /// </summary>
        private static void OnIsWidthDependingOnMenuItemWidthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QuickAccessBox quickAccessBox = d as QuickAccessBox;
            if (quickAccessBox == null)
            {
                return;
            }

            var newValue = (bool)e.NewValue;
            if (newValue)
            {
                quickAccessBox.SetWidthToMenuItemsWidth();
            }
        }
        
        /// <summary>
        /// Does nothing while PART_QuickAccessButton is still null, so a change reaches the button
        /// only once OnApplyTemplate has found it.
        /// </summary>
        private static void OnLogoutCommandChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            QuickAccessBox quickAccessBox = d as QuickAccessBox;
            if (quickAccessBox != null && quickAccessBox.PART_QuickAccessButton != null)
            {
                quickAccessBox.PART_QuickAccessButton.Command = quickAccessBox.QuickAccessCommand;
            }
        }

        private static void OnLogoutCommandParameterChangedCallback(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            QuickAccessBox quickAccessBox = d as QuickAccessBox;
            if (quickAccessBox != null && quickAccessBox.PART_QuickAccessButton != null)
            {
                quickAccessBox.PART_QuickAccessButton.CommandParameter = quickAccessBox.QuickAccessCommandParameter;
            }
        }

        /// <summary>
        /// True subscribes OnPreviewMouseLeftButtonDown on the quick-access button and false
        /// unsubscribes it. Like the command callbacks, it has no effect before the button is
        /// found.
        /// </summary>
        private static void OnPreventMouseDoubleClickFromBubblingChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var quickAccessBox = d as QuickAccessBox;
            if (quickAccessBox != null && quickAccessBox.PART_QuickAccessButton != null)
            {
                var value = (bool)e.NewValue;
                if (value)
                {
                    quickAccessBox.PART_QuickAccessButton.PreviewMouseLeftButtonDown += quickAccessBox.OnPreviewMouseLeftButtonDown;
                }
                else
                {
                    quickAccessBox.PART_QuickAccessButton.PreviewMouseLeftButtonDown -= quickAccessBox.OnPreviewMouseLeftButtonDown;
                }
            }
        }

        /// <summary>
        /// It executes the on loaded event handler.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (IsWidthDependingOnMenuItemWidth)
            {
                SetWidthToMenuItemsWidth();
            }
        }
    
        /// <summary>
        /// It executes the on preview mouse left button down event handler.
        /// </summary>
        /// <param name="sender">The object that triggered the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // ClickCount is 2 on the second press of a double click. Marking that press handled
            // stops it from routing further, while the first press and any third press still go
            // through.
            if (e.ClickCount == 2)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the width on the menu item width.
        /// </summary>
        private void SetWidthToMenuItemsWidth()
        {
            // Without a popup or a toggle button there is nothing to open or measure, so the width
            // stays as it is.
            if (PART_Popup == null || PART_ToggleButton == null)
            {
                return;
            }

            // The handler is declared before it is assigned so the lambda can refer to itself when
            // it unsubscribes.
            EventHandler handler = null;
            handler = (a, b) =>
            {
                // The handler is attached to both the generator's StatusChanged and the popup's
                // Opened, because either can happen last. It acts only when the popup is open and
                // the item containers exist, whichever event comes second.
                if (PART_Popup.IsOpen && ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    double maxWidth = 0;
                    // Each container is measured with unlimited space so its desired width
                    // reflects its full content.
                    foreach (object o in Items)
                    {
                        var menuItem = ItemContainerGenerator.ContainerFromItem(o) as UIElement;
                        menuItem.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        if (menuItem.DesiredSize.Width > maxWidth)
                        {
                            maxWidth = menuItem.DesiredSize.Width;
                        }
                    }
                    // Example: item widths 80, 120 and 95 with WidthCorrection 3 give 123. A
                    // control 100 wide gets MinWidth 123, while a control 150 wide keeps its width
                    // and the popup's MinWidth grows by 3 instead.
                    var tempWidth = maxWidth + WidthCorrection;
                    if (!double.IsNaN(ActualWidth) && tempWidth > ActualWidth)
                    {
                        MinWidth = tempWidth;
                    }
                    else if (!double.IsNaN(ActualWidth))
                    {
                        PART_Popup.MinWidth = PART_Popup.MinWidth + WidthCorrection;
                    }

                    // Both subscriptions are removed after one successful run, so later popup
                    // openings do not resize again unless this method is called again.
                    ItemContainerGenerator.StatusChanged -= handler;
                    PART_Popup.Opened -= handler;
                    
                    // SetCurrentValue changes IsChecked without replacing a binding on it, and
                    // undoes the check made at the end of this method.
                    PART_ToggleButton.SetCurrentValue(ToggleButton.IsCheckedProperty, false);
                }
            };

            // Subscribing before the toggle is checked means neither event can be missed when the
            // popup opens.
            ItemContainerGenerator.StatusChanged += handler;
            PART_Popup.Opened += handler;

            // The handler only acts once PART_Popup.IsOpen is true, so checking the toggle is
            // expected to open the popup. The measuring then happens later in the handler, not
            // during this call.
            PART_ToggleButton.SetCurrentValue(ToggleButton.IsCheckedProperty, true);

        }
    }
}

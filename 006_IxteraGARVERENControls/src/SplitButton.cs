using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    ///     Represents a drop down button control which executes command of a selected item
    ///     and displays currently selected item as a button.
    /// </summary>
    [ContentProperty("Items")]
    [TemplatePart(Name = "PART_ContentPresenter", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "PART_DropDownButton", Type = typeof(DropDownButton))]
    public class SplitButton : ButtonBase
    {
        /// <summary>
        ///     Identifies the <see cref="IsPopupOpen" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPopupOpenProperty = DependencyProperty.Register(
            "IsPopupOpen",
            typeof(bool),
            typeof(SplitButton),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        ///     Identifies the <see cref="Items" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register(
            "Items",
            typeof(IList),
            typeof(SplitButton),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ItemTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateSelectorProperty = DependencyProperty.Register(
            "ItemTemplateSelector",
            typeof(DataTemplateSelector),
            typeof(SplitButton),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="MouseOverBackground" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverBackgroundProperty = DependencyProperty.Register(
            "MouseOverBackground",
            typeof(Brush),
            typeof(SplitButton),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="MouseOverForeground" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MouseOverForegroundProperty = DependencyProperty.Register(
            "MouseOverForeground",
            typeof(Brush),
            typeof(SplitButton),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="PressedBackground" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedBackgroundProperty = DependencyProperty.Register(
            "PressedBackground",
            typeof(Brush),
            typeof(SplitButton),
            new PropertyMetadata(null));

        /// <summary>
        ///     Identifies the <see cref="PressedForeground" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty PressedForegroundProperty = DependencyProperty.Register(
            "PressedForeground",
            typeof(Brush),
            typeof(SplitButton),
            new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
                "ItemsSource",
                typeof(IEnumerable),
                typeof(SplitButton),
                new PropertyMetadata(null, OnItemsSourcePropertyChangedCallback));

        /// <summary>
        /// Identifies the <see cref="ItemTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register(
                "ItemTemplate",
                typeof(DataTemplate),
                typeof(SplitButton),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MaxPopupHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxPopupHeightProperty =
            DependencyProperty.Register(
                "MaxPopupHeight",
                typeof(double),
                typeof(SplitButton),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="PopupAnimation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupAnimationProperty =
            DependencyProperty.Register(
                "PopupAnimation",
                typeof(PopupAnimation),
                typeof(SplitButton),
                new PropertyMetadata(PopupAnimation.None));

        /// <summary>
        /// Identifies the <see cref="PopupBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupBackgroundProperty =
            DependencyProperty.Register(
                "PopupBackground",
                typeof(Brush),
                typeof(SplitButton),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PopupBorderBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupBorderBrushProperty =
            DependencyProperty.Register(
                "PopupBorderBrush",
                typeof(Brush),
                typeof(SplitButton),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PopupPlacement"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PopupPlacementProperty =
            DependencyProperty.Register(
                "PopupPlacement",
                typeof(PlacementMode),
                typeof(SplitButton),
                new PropertyMetadata(PlacementMode.Absolute));

        private DropDownButton dropdownButton;

        static SplitButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SplitButton),
                new FrameworkPropertyMetadata(typeof(SplitButton)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SplitButton"/> class.
        /// </summary>
        public SplitButton()
        {
            Items = new ObservableCollection<ButtonBase>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether popup is opened.
        /// </summary>
        public bool IsPopupOpen
        {
            get
            {
                return (bool)GetValue(IsPopupOpenProperty);
            }

            set
            {
                SetValue(IsPopupOpenProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the items displayed as command list.
        /// </summary>
        public IList Items
        {
            get
            {
                return (IList)GetValue(ItemsProperty);
            }

            private set
            {
                SetValue(ItemsProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets a collection used to generate the content of the Drop Down Button control.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(ItemsSourceProperty);
            }

            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the DataTemplate used to display each item.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ItemTemplateProperty);
            }

            set
            {
                SetValue(ItemTemplateProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets a value from selector for the DataTemplate to use for an
        ///     item based on custom logic.
        /// </summary>
        public DataTemplateSelector ItemTemplateSelector
        {
            get
            {
                return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty);
            }

            set
            {
                SetValue(ItemTemplateSelectorProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum height that is applied to the selection popup.
        /// </summary>
        public double MaxPopupHeight
        {
            get
            {
                return (double)GetValue(MaxPopupHeightProperty);
            }

            set
            {
                SetValue(MaxPopupHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background Brush value while the mouse is over the control
        /// </summary>
        public Brush MouseOverBackground
        {
            get
            {
                return (Brush)GetValue(MouseOverBackgroundProperty);
            }

            set
            {
                SetValue(MouseOverBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the foreground Brush value while the mouse is over the control
        /// </summary>
        public Brush MouseOverForeground
        {
            get
            {
                return (Brush)GetValue(MouseOverForegroundProperty);
            }

            set
            {
                SetValue(MouseOverForegroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the animation of the selection popup.
        /// </summary>
        public PopupAnimation PopupAnimation
        {
            get
            {
                return (PopupAnimation)GetValue(PopupAnimationProperty);
            }

            set
            {
                SetValue(PopupAnimationProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the popup background.
        /// </summary>
        public Brush PopupBackground
        {
            get
            {
                return (Brush)GetValue(PopupBackgroundProperty);
            }

            set
            {
                SetValue(PopupBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the popup border.
        /// </summary>
        public Brush PopupBorderBrush
        {
            get
            {
                return (Brush)GetValue(PopupBorderBrushProperty);
            }

            set
            {
                SetValue(PopupBorderBrushProperty, value);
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
        /// Gets or sets the background Brush value while the control is being pressed
        /// </summary>
        public Brush PressedBackground
        {
            get
            {
                return (Brush)GetValue(PressedBackgroundProperty);
            }

            set
            {
                SetValue(PressedBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the foreground Brush value while the control is being pressed
        /// </summary>
        public Brush PressedForeground
        {
            get
            {
                return (Brush)GetValue(PressedForegroundProperty);
            }

            set
            {
                SetValue(PressedForegroundProperty, value);
            }
        }

        /// <summary>Provides handling for the ApplyTemplate event.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            dropdownButton = GetTemplateChild("PART_DropDownButton") as DropDownButton;
        }

        /// <summary>
        /// Invoked when an unhandled MouseLeftButtonUp routed event is raised on this element.
        /// </summary>
        /// <param name="e">The event data for the event.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            bool isPressed = IsPressed;

            try
            {
                canClick = false;

                if (!IsDropDownButtonClick(e) && IsButtonClick(e))
                {
                    if (!isPressed)
                    {
                        IsPressed = true;
                    }

                    canClick = true;
                }

                base.OnMouseLeftButtonUp(e);
            }
            finally
            {
                if (!isPressed)
                {
                    IsPressed = false;
                }

                canClick = false;
            }
        }

        private bool canClick = false;

        /// <summary>
        /// This method is invoked when a button is clicked
        /// </summary>
        protected override void OnClick()
        {
            if (canClick)
            {
                base.OnClick();
            }
        }

        /// <summary>
        ///     Determines whether drop down button generates click.
        /// </summary>
        /// <param name="e">Event arguments of the left mouse button being pressed.</param>
        /// <returns>
        ///     true – if drop down button is clicked.
        ///     false – if drop down button is not clicked.
        /// </returns>
        private bool IsDropDownButtonClick(MouseButtonEventArgs e)
        {
            return IsElementClick(dropdownButton, e);
        }

        /// <summary>
        ///     Determines whether a button generates click.
        /// </summary>
        /// <param name="e">Event arguments of the left mouse button being pressed.</param>
        /// <returns>
        ///     true – if button is clicked.
        ///     false – if button is not clicked.
        /// </returns>
        private bool IsButtonClick(MouseButtonEventArgs e)
        {
            return IsElementClick(this, e);
        }

        /// <summary>
        ///     Determines whether an element generates click.
        /// </summary>
        /// <param name="element">Element being checked.</param>
        /// <param name="e">Event arguments of the left mouse button being pressed.</param>
        /// <returns>
        ///     true – if the element generates click.
        ///     false – if the element does not generate click.
        /// </returns>
        private static bool IsElementClick(FrameworkElement element, MouseButtonEventArgs e)
        {
            var position = e.GetPosition(element);
            return position.X >= 0 && position.X <= element.ActualWidth && position.Y >= 0 && position.Y <= element.ActualHeight;
        }

        private static void OnItemsSourcePropertyChangedCallback(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var control = dependencyObject as SplitButton;

            if (dependencyPropertyChangedEventArgs.OldValue == null &&
                dependencyPropertyChangedEventArgs.NewValue != null &&
                control?.Items?.Count > 0)
            {
                throw new InvalidOperationException("Items collection must be empty before using ItemsSource");
            }

            var newValue = dependencyPropertyChangedEventArgs.NewValue;
            control?.SetCurrentValue(ItemsProperty, newValue as IList ?? (newValue as IEnumerable)?.Cast<object>().ToList());
        }
    }
}

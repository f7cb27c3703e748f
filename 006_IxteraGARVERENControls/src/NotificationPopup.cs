/*
 * Shows content in a templated box that the user can drag around inside the control's own area by
 * changing the box's right and bottom margins. OnApplyTemplate finds four required template parts
 * and then sets up dragging. A zero-size Thumb receives mouse presses re-raised from the scroll
 * viewer and the canvas. Each of its DragDelta events recomputes the margins through
 * GetRightMargin and GetBottomMargin, which keep the box between PopupMinMargin and the far edge.
 * When the box grows taller, OnSizeChanged shrinks the bottom margin so the box stays inside, and
 * the other dependency properties only hold values for styling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// This class represents an notification popup control in the user interface. It extends a content control. 
    /// </summary>
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_DragMoveCanvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_ScrollViewer", Type = typeof(ScrollViewer))]
    [TemplatePart(Name = "PART_Icon", Type = typeof(ContentControl))]
    public class NotificationPopup : ContentControl
    {
        /// <summary>
        /// Gets or sets of the notification type.
        /// </summary>
        public static readonly DependencyProperty NotificationTypeProperty;

        /// <summary>
        /// Gets or sets the icon background brush.
        /// </summary>
        public static readonly DependencyProperty IconBackgroundProperty;

        /// <summary>
        /// Gets or sets the icon foreground brush.
        /// </summary>
        public static readonly DependencyProperty IconForegroundProperty;

        /// <summary>
        /// Gets or sets the icon style.
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty;

        /// <summary>
        /// Gets or sets whether the popup is open.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty;

        /// <summary>
        /// Gets or sets the maximum height of the poup.
        /// </summary>
        public static readonly DependencyProperty PopupMaxHeightProperty;

        /// <summary>
        /// Gets or sets the minimum margin of the popup.
        /// </summary>
        public static readonly DependencyProperty PopupMinMarginProperty;

        /// <summary>
        /// Gets or sets the background brush.
        /// </summary>
        public System.Windows.Media.SolidColorBrush IconBackground
        {
            get
            {
                return (System.Windows.Media.SolidColorBrush)GetValue(IconBackgroundProperty);
            }
            set
            {
                SetValue(IconBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Gets the foreground brush.
        /// </summary>
        public System.Windows.Media.SolidColorBrush IconForeground
        {
            get
            {
                return (System.Windows.Media.SolidColorBrush)GetValue(IconForegroundProperty);
            }
            private set
            {
                SetValue(IconForegroundProperty, value);
            }
        }

        /// <summary>
        /// Gets the icon style.
        /// </summary>
        public Style IconStyle
        {
            get
            {
                return (Style)GetValue(IconStyleProperty);
            }
            private set
            {
                SetValue(IconStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether the popup is open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return (bool)GetValue(IsOpenProperty);
            }
            set
            {
                SetValue(IsOpenProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of notification to display. 
        /// </summary>
        public NotificationType NotificationType
        {
            get
            {
                return (NotificationType)GetValue(NotificationTypeProperty);
            }
            set
            {
                SetValue(NotificationTypeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum height of the popup.
        /// </summary>
        public double PopupMaxHeight
        {
            get
            {
                return (double)GetValue(PopupMaxHeightProperty);
            }
            set
            {
                SetValue(PopupMaxHeightProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the minimum margin of the popup.
        /// </summary>
        public Thickness PopupMinMargin
        {
            get
            {
                return (Thickness)GetValue(PopupMinMarginProperty);
            }
            set
            {
                SetValue(PopupMinMarginProperty, value);
            }
        }

        static NotificationPopup()
        {
            NotificationTypeProperty = DependencyProperty.Register("NotificationType", typeof(NotificationType), typeof(NotificationPopup), new PropertyMetadata(NotificationType.Information));
            IconBackgroundProperty = DependencyProperty.Register("IconBackground", typeof(SolidColorBrush), typeof(NotificationPopup), new PropertyMetadata(null));
            IconForegroundProperty = DependencyProperty.Register("IconForeground", typeof(SolidColorBrush), typeof(NotificationPopup), new PropertyMetadata(null));
            IconStyleProperty = DependencyProperty.Register("IconStyle", typeof(Style), typeof(NotificationPopup), new PropertyMetadata(null));
            IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(NotificationPopup), new PropertyMetadata(false));
            // These defaults apply when no style or binding sets the properties: a 270-unit height
            // cap and a 60-unit margin on every side, which is the band the drag clamping keeps
            // the box within.
            PopupMaxHeightProperty = DependencyProperty.Register("PopupMaxHeight", typeof(double), typeof(NotificationPopup), new PropertyMetadata(270.0));
            PopupMinMarginProperty = DependencyProperty.Register("PopupMinMargin", typeof(Thickness), typeof(NotificationPopup), new PropertyMetadata(new Thickness(60.0)));
            // Points the default style lookup at this type, so the theme style supplying the PART_
            // template elements is used.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationPopup), new FrameworkPropertyMetadata(typeof(NotificationPopup)));
        }

        /// <summary>
        /// Gets or sets the grid that represent the content host. 
        /// </summary>
        internal Grid PART_ContentHost { get; set; }

        /// <summary>
        /// Gets or sets the canvas that represents the drag move canvas. 
        /// </summary>
        internal Canvas PART_DragMoveCanvas { get; set; }

        /// <summary>
        /// Gets or sets the content control that represents the icon. 
        /// </summary>
        internal ContentControl PART_Icon { get; set; }
       
        /// <summary>
        /// Gets or sets the scrollview part of the notification popup.
        /// </summary>
        internal ScrollViewer PART_ScrollViewer { get; set; }

        /// <summary>
        /// Every part is required, and a template missing any of them, or supplying one of the
        /// wrong type, makes this throw a NullReferenceException carrying the part name.
        /// InitializeDragMove runs last because it uses all of the parts found here.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_ContentHost = GetTemplateChild("PART_ContentHost") as Grid;
            if (PART_ContentHost == null)
            {
                throw new System.NullReferenceException("PART_ContentHost");
            }

            PART_DragMoveCanvas = GetTemplateChild("PART_DragMoveCanvas") as Canvas;
            if (PART_DragMoveCanvas == null)
            {
                throw new System.NullReferenceException("PART_DragMoveCanvas");
            }

            PART_ScrollViewer = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
            if (PART_ScrollViewer == null)
            {
                throw new System.NullReferenceException("PART_ScrollViewer");
            }

            PART_Icon = GetTemplateChild("PART_Icon") as ContentControl;
            if (PART_Icon == null)
            {
                throw new System.NullReferenceException("PART_Icon");
            }

            InitializeDragMove();
        }

        /// <summary>
        /// Dragging down gives a positive VerticalChange, so the bottom margin shrinks by that
        /// amount. The result is clamped between PopupMinMargin.Bottom and the space left below
        /// once the box height and the top minimum margin are taken out. Example: with ActualHeight
        /// 500, box height 200 and minimum 60, the upper bound is 500 - 200 - 60 = 240. A bottom
        /// margin of 100 dragged down by 70 gives 30, which is below 60, so 60 is returned.
        /// </summary>
        private double GetBottomMargin(DragDeltaEventArgs e)
        {
            double bottomMargin = PopupMinMargin.Bottom;
            var updateBottomMargin = PART_ContentHost.Margin.Bottom - e.VerticalChange;
            // The upper bound is only worked out when the candidate is at least the minimum; a
            // candidate below the minimum falls through and the minimum itself is returned.
            if (updateBottomMargin >= PopupMinMargin.Bottom)
            {
                bottomMargin = ActualHeight - PART_ContentHost.ActualHeight - PopupMinMargin.Top;
                if (updateBottomMargin <= bottomMargin)
                {
                    bottomMargin = updateBottomMargin;
                }
            }

            return bottomMargin;
        }

        /// <summary>
        /// Same clamp as GetBottomMargin, on the horizontal axis. Example: ActualWidth 800, box
        /// width 300 and minimum 60 give an upper bound of 440. A right margin of 100 dragged left
        /// by 400 becomes 500, which is over 440, so 440 is returned and the box stops at the left
        /// band.
        /// </summary>
        private double GetRightMargin(DragDeltaEventArgs e)
        {
            double rightMargin = PopupMinMargin.Right;
            var updateRightMargin = PART_ContentHost.Margin.Right - e.HorizontalChange;
            if (updateRightMargin >= PopupMinMargin.Right)
            {
                rightMargin = ActualWidth - PART_ContentHost.ActualWidth - PopupMinMargin.Left;
                if (updateRightMargin <= rightMargin)
                {
                    rightMargin = updateRightMargin;
                }
            }

            return rightMargin;
        }

        private void InitializeDragMove()
        {
            // The thumb has no size, so it is never seen or hit directly. It only turns the
            // re-raised presses into Thumb drag tracking with DragDelta events.
            Thumb thumb = new Thumb { Width = 0, Height = 0 };
            PART_DragMoveCanvas.Children.Add(thumb);

            // Registered with handledEventsToo set to true, so presses the scroll viewer has
            // already marked handled still reach the thumb and a drag can start from anywhere over
            // the content.
            PART_ScrollViewer.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler((sender, args) => thumb.RaiseEvent(args)), true);

            PART_DragMoveCanvas.MouseLeftButtonDown += (sender, e) => thumb.RaiseEvent(e);
            // Left and Top are kept unchanged, so only the right and bottom margins move the box.
            // Both new values come from the clamping helpers using the same drag delta.
            thumb.DragDelta += (sender, e) => PART_ContentHost.Margin = new Thickness(PART_ContentHost.Margin.Left, PART_ContentHost.Margin.Top, GetRightMargin(e), GetBottomMargin(e));

            // Keeps a box whose content changes height pulled back inside the control after
            // dragging has been set up.
            PART_ContentHost.SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// Only height changes are handled. The possible bottom margin is whatever space is left
        /// below the box, and it is applied only when it is smaller than the current one. Example:
        /// ActualHeight 600, top margin 60 and new height 450 give 90, so a current bottom of 150
        /// becomes 90, while a current bottom of 50 stays.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged)
            {
                double bottomMargin = ActualHeight - e.NewSize.Height - PART_ContentHost.Margin.Top;
                if (bottomMargin < PART_ContentHost.Margin.Bottom)
                {
                    PART_ContentHost.Margin = new Thickness(PART_ContentHost.Margin.Left, PART_ContentHost.Margin.Top, PART_ContentHost.Margin.Right, bottomMargin);
                }
            }
        }
    }
}

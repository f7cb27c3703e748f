/*
 * Two attachable popup behaviors built on the popup's Opened and Closed events and on events of a
 * window. PopupPositioningBehavior forces an optional height when the popup opens. While the Owner
 * window moves or resizes, it nudges the horizontal offset so an open popup is placed anew.
 * PopupAutoCloseBehavior finds the window on each opening, closes the popup when that window is
 * deactivated, and drops the subscription on closing or detaching.
 */
namespace Ixtera.GARVEREN.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interactivity;

    /// <summary>
    /// Gives a popup its height (ExplicitHeight, when set) on opening and keeps it at its place
    /// while the Owner window moves or changes size (a WPF popup does not follow its window).
    /// </summary>
    public class PopupPositioningBehavior : Behavior<Popup>
    {
        /// <summary>
        /// NaN is the default and means the popup keeps the height it computes itself.
        /// </summary>
        public static readonly DependencyProperty ExplicitHeightProperty = DependencyProperty.Register(
            "ExplicitHeight", typeof(double), typeof(PopupPositioningBehavior), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty OwnerProperty = DependencyProperty.Register(
            "Owner", typeof(Window), typeof(PopupPositioningBehavior), new PropertyMetadata(null, OnOwnerChanged));

        public double ExplicitHeight
        {
            get { return (double)this.GetValue(ExplicitHeightProperty); }
            set { this.SetValue(ExplicitHeightProperty, value); }
        }

        public Window Owner
        {
            get { return (Window)this.GetValue(OwnerProperty); }
            set { this.SetValue(OwnerProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Opened += this.OnOpened;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.Opened -= this.OnOpened;
            base.OnDetaching();
        }

        /// <summary>
        /// Moves the LocationChanged and SizeChanged handlers from the previous owner to the new
        /// one, so a replaced owner no longer repositions the popup; a null side is skipped.
        /// </summary>
        private static void OnOwnerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (PopupPositioningBehavior)d;
            if (e.OldValue is Window oldOwner)
            {
                oldOwner.LocationChanged -= behavior.OnOwnerMoved;
                oldOwner.SizeChanged -= behavior.OnOwnerMoved;
            }

            if (e.NewValue is Window newOwner)
            {
                newOwner.LocationChanged += behavior.OnOwnerMoved;
                newOwner.SizeChanged += behavior.OnOwnerMoved;
            }
        }

        private void OnOpened(object sender, EventArgs e)
        {
            if (!double.IsNaN(this.ExplicitHeight))
            {
                this.AssociatedObject.Height = this.ExplicitHeight;
            }
        }

        private void OnOwnerMoved(object sender, EventArgs e)
        {
            var popup = this.AssociatedObject;
            // Owner events can arrive while the popup is closed or no popup is attached, and then
            // nothing is done.
            if (popup != null && popup.IsOpen)
            {
                // A change of the offset makes the popup compute its place anew.
                var offset = popup.HorizontalOffset;
                // Setting the unchanged value would raise no change, so the offset goes through
                // offset + 1, e.g. 20 to 21 and back to 20.
                popup.HorizontalOffset = offset + 1;
                popup.HorizontalOffset = offset;
            }
        }
    }

    /// <summary>
    /// Closes an open popup when the window it belongs to is deactivated.
    /// </summary>
    public class PopupAutoCloseBehavior : Behavior<Popup>
    {
        /// <summary>
        /// The window hooked for deactivation while the popup is open; null while closed.
        /// </summary>
        private Window window;

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Opened += this.OnOpened;
            this.AssociatedObject.Closed += this.OnClosed;
        }

        protected override void OnDetaching()
        {
            // Unhooks the window first in case the behavior is removed while the popup is open.
            this.OnClosed(null, EventArgs.Empty);
            this.AssociatedObject.Opened -= this.OnOpened;
            this.AssociatedObject.Closed -= this.OnClosed;
            base.OnDetaching();
        }

        private void OnClosed(object sender, EventArgs e)
        {
            if (this.window != null)
            {
                this.window.Deactivated -= this.OnWindowDeactivated;
                this.window = null;
            }
        }

        private void OnOpened(object sender, EventArgs e)
        {
            // Without a placement target the popup's own window is used; when no window is found,
            // nothing is hooked.
            this.window = Window.GetWindow(this.AssociatedObject.PlacementTarget ?? this.AssociatedObject);
            if (this.window != null)
            {
                this.window.Deactivated += this.OnWindowDeactivated;
            }
        }

        private void OnWindowDeactivated(object sender, EventArgs e)
        {
            // Closing raises Closed, which runs OnClosed and unhooks this handler.
            this.AssociatedObject.IsOpen = false;
        }
    }
}

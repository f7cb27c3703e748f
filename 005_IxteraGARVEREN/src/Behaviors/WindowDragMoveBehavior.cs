/*
 * Lets any element drag its containing window: a left-button press on the element starts
 * Window.DragMove on the window that FindAncestor returns. IsDragging is true while the move
 * lasts. DisableAeroSnapEffect sets the window's ResizeMode to NoResize during the drag and
 * restores the previous mode afterwards.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.GARVEREN.Behaviors
{

    public class WindowDragMoveBehavior : Behavior<FrameworkElement> 
    {
        /// <summary>
        /// A dependency property, so bindings and triggers can react while a drag is in progress.
        /// </summary>
        public static readonly DependencyProperty IsDraggingProperty = 
            DependencyProperty.Register(
                 nameof(IsDragging), 
                 typeof(bool), 
                 typeof(WindowDragMoveBehavior), 
                 new PropertyMetadata(false));

        /// <summary>
        /// DisableAeroEffect used on Win7 - Win10
        /// </summary>
        public bool DisableAeroSnapEffect { get; set; }

        public bool IsDragging
        {
            get { return (bool)GetValue(IsDraggingProperty); }
            set { SetValue(IsDraggingProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            if (this.AssociatedObject != null)
            {
                this.AssociatedObject.MouseLeftButtonDown += this.OnMouseLeftButtonDown;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (this.AssociatedObject != null)
            {
                this.AssociatedObject.MouseLeftButtonDown -= this.OnMouseLeftButtonDown;
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            // Without a Window ancestor the press is ignored.
            var window = this.AssociatedObject.FindAncestor<Window>();
            if (window != null)
            {
                this.IsDragging = true;
                if (DisableAeroSnapEffect)
                {
                    var resizeMode = window.ResizeMode;
                    window.ResizeMode = ResizeMode.NoResize;
                    // DragMove returns only when the mouse button is released, so the restore
                    // below runs after the drag ends.
                    window.DragMove();
                    window.ResizeMode = resizeMode;
                }
                else
                {
                    window.DragMove();
                }

                // Cleared after DragMove returns, so it is true only during the drag.
                this.IsDragging = false;
            }
        }
    }
}

/*
 * Lets the user move a window by pressing the left mouse button on the associated element. On each
 * press it locates the enclosing Window through FindAncestor and calls DragMove, which runs until
 * the button is released. IsDragging is true for exactly that span, and Window reads it to skip
 * button updates. With DisableAeroSnapEffect set, the window's ResizeMode is set to NoResize for
 * the drag and restored afterwards.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace Ixtera.SAINT.BorderlessWindow
{
    public class WindowDragMoveBehavior : Behavior<FrameworkElement>
    {
        #region Public Properties

        public bool DisableAeroSnapEffect { get; set; }
        public bool IsDragging
        {
            get { return (bool)GetValue(IsDraggingProperty); }
            set { SetValue(IsDraggingProperty, value); }
        }

        #endregion Public Properties

        #region Public Fields

        /// <summary>
        /// A dependency property so it can be bound or watched; the default false means no drag is
        /// in progress.
        /// </summary>
        public static readonly DependencyProperty IsDraggingProperty = DependencyProperty.Register("IsDragging", typeof(bool), typeof(WindowDragMoveBehavior), new PropertyMetadata(false));

        #endregion Public Fields

        #region Protected Methods

        protected override void OnAttached()
        {
            base.OnAttached();

            if (AssociatedObject != null)
            {
                // Added on attach and removed on detach, so the element keeps no handler once the
                // behaviour is removed.
                AssociatedObject.MouseLeftButtonDown += OnMouseLeftButtonDown;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (AssociatedObject != null)
            {
                AssociatedObject.MouseLeftButtonDown -= OnMouseLeftButtonDown;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            var window = AssociatedObject.FindAncestor<System.Windows.Window>();
            if (window != null)
            {
                IsDragging = true;

                if (DisableAeroSnapEffect)
                {
                    // The previous mode is captured first, so whatever it was, e.g. CanResize, is
                    // put back once DragMove returns.
                    var previousResizeMode = window.ResizeMode;
                    window.ResizeMode = ResizeMode.NoResize;
                    window.DragMove();
                    window.ResizeMode = previousResizeMode;
                }
                else
                {
                    window.DragMove();
                }

                IsDragging = false;
            }
        }

        #endregion Private Methods
    }
}

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Controls.Behaviors
{
    /// <summary>
    ///   Behavior to disable mouse right button double click for any framework element
    /// </summary>
    public class DisableMouseRightButtonDoubleClickBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        ///   Called when the behavior is attached to the associated object, which will only
        ///   happen once.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            if (this.AssociatedObject != null)
            {
                this.AssociatedObject.Loaded += this.OnLoaded;
            }
        }

        /// <summary>
        ///   Called when the behavior is being detached from its
        ///   <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject" />, but before it has actually occurred.
        /// </summary>
        /// <remarks>
        ///   This can be overridden to unhook functionality from the
        ///   <see cref="P:System.Windows.Interactivity.Behavior`1.AssociatedObject" />.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (this.AssociatedObject != null)
            {
                this.AssociatedObject.PreviewMouseRightButtonDown -= this.AssociatedObjectMouseRightButtonDown;
                this.AssociatedObject.Loaded -= this.OnLoaded;
            }
        }

        /// <summary>
        ///   Called when the load event of the associated object happened.
        ///   After this event the associated object is accessible in its full
        ///   extent (e.g. with child elements embedded in complex templates).
        /// </summary>
        /// <param name="sender"> The sender normally the associated object </param>
        /// <param name="args"> The event args of the load event. </param>
        protected virtual void OnLoaded(object sender, EventArgs args)
        {
            this.AssociatedObject.PreviewMouseRightButtonDown += this.AssociatedObjectMouseRightButtonDown;
        }

        /// <summary>
        ///   Records that the associated object got the right mouse button down
        ///   and sets its handled flag.
        /// </summary>
        /// <param name="sender"> The sender refers normally to the associated object. </param>
        /// <param name="e"> Mouse event arguments. </param>
        private void AssociatedObjectMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount >= 2)
            {
                e.Handled = true;
            }
        }
    }
}

/*
 * Runs a bound command, with its parameter, each time the window containing the associated element
 * is activated, as long as CanExecute allows it. On attach it looks for the ancestor Window. If
 * the element is not inside one yet, it retries on every Loaded event until a window is found,
 * then drops the Loaded handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Ixtera.GARVEREN.Extensions.Wpf;

namespace LibScaleSetup.Behaviors
{
    public class WindowActivatedBehavior : Behavior<FrameworkElement>
    {
        #region Fields

        /// <summary>
        /// Registered as dependency properties so that Command and CommandParameter can be set by
        /// data binding in XAML.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(WindowActivatedBehavior), new PropertyMetadata());
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(WindowActivatedBehavior), new PropertyMetadata());

        private Window window;

        #endregion

        #region Overrides

        protected override void OnAttached()
        {
            base.OnAttached();

            if (!TryAttachToWindowActivatedEvent())
            {
                AssociatedObject.Loaded += OnAssociatedObjectLoaded;
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.Loaded -= OnAssociatedObjectLoaded;

            // Unsubscribes from the window found by the last successful attach attempt, if any.
            if (window != null)
            {
                window.Activated -= OnWindowActivated;
            }
        }

        #endregion

        #region Properties

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return (object)GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        #endregion

        #region Methods

        private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // If no window is found yet, the handler stays subscribed and tries again on the next
            // Loaded event.
            if (TryAttachToWindowActivatedEvent())
            {
                AssociatedObject.Loaded -= OnAssociatedObjectLoaded;
            }
        }

        private void OnWindowActivated(object sender, EventArgs eventArgs)
        {
            // CanExecute and Execute get the same parameter, so a command that is disabled for
            // that parameter is skipped.
            if ((Command != null) && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }

        private bool TryAttachToWindowActivatedEvent()
        {
            window = AssociatedObject.FindAncestor<Window>();

            if (window == null)
            {
                return false;
            }

            window.Activated += OnWindowActivated;

            return true;
        }
        #endregion
    }
}

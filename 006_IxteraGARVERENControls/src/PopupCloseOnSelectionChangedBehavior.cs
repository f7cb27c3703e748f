/*
 * Closes the associated Popup whenever the bound Selector raises SelectionChanged. One handler
 * delegate is created per behavior instance and kept in a field, so the Selector property-changed
 * callback can move the subscription from the old selector to the new one, and OnDetaching can
 * remove it from the current one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Ixtera.GARVEREN.Controls
{
    public class PopupCloseOnSelectionChangedBehavior : Behavior<Popup>
    {
        #region Public Fields

        public static readonly DependencyProperty SelectorProperty = DependencyProperty.Register(
            "Selector",
            typeof(Selector), typeof(PopupCloseOnSelectionChangedBehavior),
            new PropertyMetadata(null, OnSelectorPropertyChanged));

        #endregion

        #region Private Fields

        /// <summary>
        /// Kept as a field because removing a handler needs the same delegate instance that was
        /// added; a fresh lambda would not match and the old subscription would stay.
        /// </summary>
        private readonly SelectionChangedEventHandler selectorOnSelectionChangedAction;

        #endregion

        #region Constructors

        public PopupCloseOnSelectionChangedBehavior()
        {
            this.selectorOnSelectionChangedAction = (sender, args) =>
            {
                // Close the popup if it is attached
                if (AssociatedObject != null)
                {
                    AssociatedObject.IsOpen = false;
                }
            };
        }
        #endregion

        #region Public Properties

        public Selector Selector
        {
            get { return (Selector)GetValue(SelectorProperty); }
            set { SetValue(SelectorProperty, value); }
        }
        #endregion

        #region Protected Methods

        protected override void OnDetaching()
        {
            base.OnDetaching();

            // Remove event if attached to Selector
            if (Selector != null)
            {
                Selector.SelectionChanged -= this.selectorOnSelectionChangedAction;
            }
        }

        #endregion

        #region Private Methods

        private static void OnSelectorPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            PopupCloseOnSelectionChangedBehavior behavior = obj as PopupCloseOnSelectionChangedBehavior;
            Selector oldSelector = e.OldValue as Selector;
            if (behavior != null && oldSelector != null)
            {
                oldSelector.SelectionChanged -= behavior.selectorOnSelectionChangedAction;
            }

            if (behavior != null && behavior.Selector != null)
            {
                // Removing first means that if the callback runs again for the same selector, the
                // handler is still attached only once; removing a handler that was never added has
                // no effect.
                behavior.Selector.SelectionChanged -= behavior.selectorOnSelectionChangedAction;
                behavior.Selector.SelectionChanged += behavior.selectorOnSelectionChangedAction;
            }
        }

        #endregion
    }
}

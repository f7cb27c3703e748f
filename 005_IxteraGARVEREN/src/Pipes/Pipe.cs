/*
 * Base for pipes: Freezables held in a PipeCollection that find out which element they act on
 * through AssociatedObject. The constructor binds AssociatedObject one-way to the nearest ancestor
 * PipeCollection's AssociatedObject. Each change of that value calls OnAttached and then moves the
 * Loaded subscription from the old element to the new one. Derived pipes therefore get OnAttached
 * on every attachment and OnLoaded on every Loaded of a FrameworkElement.
 */
using System.Windows;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Pipes
{
    /// <summary>
    ///     Base for all pipes
    /// </summary>
    public abstract class Pipe : Freezable
    {
        #region AssociatedObject

        /// <summary>
        ///     The associated object
        /// </summary>
        public DependencyObject AssociatedObject
        {
            get { return (DependencyObject)GetValue(AssociatedObjectProperty); }
            set { SetValue(AssociatedObjectProperty, value); }
        }

        /// <summary>Identifies the AssociatedObject dependency property.</summary>
        public static readonly DependencyProperty AssociatedObjectProperty = DependencyProperty.Register("AssociatedObject", typeof(DependencyObject), typeof(Pipe), new PropertyMetadata(null, AssociatedObjectPropertyChangedCallback));

        #endregion

        #region Methods

        /// <summary>
        /// Runs on every AssociatedObject change, including a change to null.
        /// </summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Runs on each Loaded of the associated FrameworkElement, which can happen more than once.
        /// </summary>
        protected virtual void OnLoaded()
        {
        }

        /// <summary>
        ///     Called when [associated object changed].
        /// </summary>
        /// <param name="dependencyObject">The dependency object.</param>
        /// <param name="e">The e.</param>
        private static void AssociatedObjectPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            Pipe pipe = dependencyObject as Pipe;
            if (pipe != null)
            {
                // OnAttached runs before the Loaded subscription moves.
                pipe.OnAttached();
                SubscribeEvents(e, pipe);
            }
        }

        /// <summary>
        ///     Subscribes the events.
        /// </summary>
        /// <param name="e">The e.</param>
        private static void SubscribeEvents(DependencyPropertyChangedEventArgs e, Pipe pipe)
        {
            // The old element is unsubscribed first, so a pipe never listens to two elements;
            // objects that are not FrameworkElements have no Loaded event, so OnLoaded never runs
            // for them.
            if (e.OldValue is FrameworkElement)
            {
                ((FrameworkElement)e.OldValue).Loaded -= pipe.OnElementLoaded;
            }

            if (e.NewValue is FrameworkElement)
            {
                ((FrameworkElement)e.NewValue).Loaded += pipe.OnElementLoaded;
            }
        }

        #endregion

        #region Constructors and Destructors

        protected Pipe()
        {
            // this binding allows the pipe to inherit the 
            // AssociatedObject value from the owning PipeCollection
            BindingOperations.SetBinding(this, AssociatedObjectProperty, new Binding("AssociatedObject") { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(PipeCollection), 1), Mode = BindingMode.OneWay });
        }

        #endregion

        #region Event handling

        private void OnElementLoaded(object sender, RoutedEventArgs e)
        {
            OnLoaded();
        }

        #endregion
    }
}

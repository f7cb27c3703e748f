/*
 * Holds the element that its pipes act on. Each Pipe binds its own AssociatedObject to this
 * property through a FindAncestor binding, so setting it here attaches every contained pipe. Being
 * a FreezableCollection of Freezable, it accepts any Freezable, not only Pipe instances.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Ixtera.GARVEREN.Pipes
{
    /// <summary>
    ///     Representation of a pipe collection
    /// </summary>
    public class PipeCollection : FreezableCollection<Freezable>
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
        public static readonly DependencyProperty AssociatedObjectProperty = DependencyProperty.Register("AssociatedObject", typeof(DependencyObject), typeof(PipeCollection), new PropertyMetadata(null));

        #endregion
    }
}

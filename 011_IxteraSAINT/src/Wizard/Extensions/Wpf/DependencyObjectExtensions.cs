using System.Windows;
using System.Windows.Media;

namespace Ixtera.SAINT.Wizard.Extensions.Wpf
{
    /// <summary>
    /// Walks WPF element trees upward (as Ixtera.GARVEREN.Extensions.Wpf does in 005).
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Finds the nearest ancestor of type <typeparamref name="T"/>: the visual parent, else the logical one.
        /// </summary>
        public static T FindAncestor<T>(this DependencyObject dependencyObject)
            where T : class
        {
            var target = dependencyObject;
            do
            {
                target = target is Visual ? VisualTreeHelper.GetParent(target) ?? LogicalTreeHelper.GetParent(target) : LogicalTreeHelper.GetParent(target);
            }
            while (target != null && !(target is T));
            return target as T;
        }
    }
}

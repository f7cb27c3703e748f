namespace Ixtera.GARVEREN.Controls
{
    using System.Windows;
    using System.Windows.Media;

    internal static class FrameworkElementExtensions
    {
        /// <summary>
        /// Finds the first element of type T with the given name below the parent in the visual tree.
        /// </summary>
        internal static T FindChildByName<T>(this DependencyObject parent, string name) where T : FrameworkElement
        {
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T element && element.Name == name)
                {
                    return element;
                }

                var found = child.FindChildByName<T>(name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}

/*
 * Turns a TreeViewItem's nesting level into a left indent of 10 units per level for WPF bindings;
 * ConvertBack does nothing.
 */
namespace Ixtera.GARVEREN.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    public class TreeViewItemDepthToIndentionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = value as TreeViewItem;
            if (item == null)
            {
                // Any other value leaves the target's current value in place.
                return Binding.DoNothing;
            }

            var depth = GetDepth(item);
            var thick = new Thickness(depth * 10, 0, 0, 0);
            return thick;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Walks visual parents up to the nearest TreeView, counting TreeViewItems on the way, so a
        /// top-level item gives 0 and its grandchild 2, which becomes a left margin of 20.
        /// </summary>
        private int GetDepth(TreeViewItem item)
        {
            var depth = 0;
            if (item != null)
            {
                for (DependencyObject obj = VisualTreeHelper.GetParent(item); obj != null && !(obj is TreeView); obj = VisualTreeHelper.GetParent(obj))
                {
                    if (obj is TreeViewItem)
                    {
                        depth++;
                    }
                }
            }

            return depth;
        }
    }
}

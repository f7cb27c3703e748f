/*
 * Defines an attached VisibilityMode value for any element, defaulting to OnMouseOver when unset.
 * It is not inherited, so it applies only where it is set. Only the static members of the class
 * are used.
 */
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
    public class ScrollBar : DependencyObject
    {
        public static readonly DependencyProperty VisibilityModeProperty =
            DependencyProperty.RegisterAttached("VisibilityMode", typeof(ScrollBarVisibilityMode), typeof(ScrollBar),
                new PropertyMetadata(ScrollBarVisibilityMode.OnMouseOver));

        public static ScrollBarVisibilityMode GetVisibilityMode(DependencyObject element)
        {
            return (ScrollBarVisibilityMode)element.GetValue(VisibilityModeProperty);
        }

        public static void SetVisibilityMode(DependencyObject element, ScrollBarVisibilityMode value)
        {
            element.SetValue(VisibilityModeProperty, value);
        }
    }
}

/*
 * Defines an attached IsLoading flag, false by default, that any element can carry for styles and
 * bindings to react to.
 */
using System.Windows;
using System.Windows.Controls;


namespace Ixtera.SAINT.Controls
{
    public class AttachedProperties : DependencyObject
    {
        #region IsLoading

        /// <summary>
        /// Unlike Control.IsReadOnly this is not inheritable, so setting it on a container leaves
        /// its children at false.
        /// </summary>
        public static readonly DependencyProperty IsLoadingProperty =
            DependencyProperty.RegisterAttached("IsLoading",
                typeof(bool),
                typeof(AttachedProperties),
                new FrameworkPropertyMetadata(false));

        public static void SetIsLoading(DependencyObject element, bool value)
        {
            element.SetValue(IsLoadingProperty, value);
        }

        public static bool GetIsLoading(DependencyObject element)
        {
            return (bool)element.GetValue(IsLoadingProperty);
        }

        #endregion IsLoading
    }
}

/*
 * Defines an attached IsReadOnly flag that any element can carry, defaulting to false.
 */
using System.Windows;

namespace Ixtera.SAINT.Controls
{
    public class Control : DependencyObject
    {
        #region IsReadOnly (A)

        /// <summary>
        /// Inherits makes a value set on a container flow down to every descendant that does not
        /// set its own, so one assignment can mark a whole subtree.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.RegisterAttached("IsReadOnly", typeof(bool), typeof(Control),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsReadOnly(DependencyObject element)
        { return (bool)element.GetValue(IsReadOnlyProperty); }
        public static void SetIsReadOnly(DependencyObject element, bool value)
        { element.SetValue(IsReadOnlyProperty, value); }

        #endregion 
    }
}

/*
 * Defines an inheritable attached IsAutomatic flag whose change callback turns the
 * GetIsTextTrimmedOnSizeChanged handling on or off for TextBlock elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    public static class ToolTip
    {
        /// <summary>
        /// Because of Inherits, setting the flag on a container raises the callback on each
        /// descendant TextBlock whose inherited value changes, not only on the element where it is
        /// set.
        /// </summary>
        public static readonly DependencyProperty IsAutomaticProperty =
            DependencyProperty.RegisterAttached("IsAutomatic",
                typeof(bool),
                typeof(ToolTip),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnIsAutomaticChanged));

        public static bool GetIsAutomatic(DependencyObject element)
        {
            return (bool)(element.GetValue(IsAutomaticProperty));
        }

        public static void SetIsAutomatic(DependencyObject element, bool value)
        {
            element.SetValue(IsAutomaticProperty, value);
        }

        // When the IsAutomatic property changes, add or remove handlers to 
        // automatically set a tooltip on this element when the text inside
        // is trimmed. 
        private static void OnIsAutomaticChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Elements other than TextBlock ignore the change but still pass the value down to
            // their children.
            if (d is TextBlock)
            {
                var elem = d as TextBlock;
                // Only a boxed true activates; false or any other value deactivates.
                if (e.NewValue as bool? == true)
                {
                    GetIsTextTrimmedOnSizeChanged.Activate(elem);
                }
                else
                {
                    GetIsTextTrimmedOnSizeChanged.Deactivate(elem);
                }
            }
        }


    }
}

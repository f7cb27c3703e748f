/*
 * Defines an inheritable attached IsReadOnly flag, false by default; because of the Inherits
 * option, setting it on a container makes descendants in the element tree read that value unless
 * they set their own.
 */
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
    public static class Input
    {
        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.RegisterAttached("IsReadOnly",
                typeof (bool),
                typeof (Input),
                new FrameworkPropertyMetadata(false,
                    FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsReadOnly(DependencyObject element)
        {
            return (bool) element.GetValue(IsReadOnlyProperty);
        }

        public static void SetIsReadOnly(DependencyObject element, bool value)
        {
            element.SetValue(IsReadOnlyProperty, value);
        }
    }
}

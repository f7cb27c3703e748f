/*
 * Defines an attached HasErrors flag, false by default and not inherited; this class only stores
 * and reads it, so whatever sets it decides its meaning.
 */
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
    public static class Validation
    {
        public static readonly DependencyProperty HasErrorsProperty =
            DependencyProperty.RegisterAttached("HasErrors", typeof(bool), typeof(Validation),
                new PropertyMetadata(false));

        public static bool GetHasErrors(DependencyObject element)
        {
            return (bool)element.GetValue(HasErrorsProperty);
        }

        public static void SetHasErrors(DependencyObject element, bool value)
        {
            element.SetValue(HasErrorsProperty, value);
        }
    }
}

/*
 * Attached properties naming the help file and the help topics (separated by ';') of an element;
 * the help controller walks up the visual tree to the nearest element that has them.
 */
using System.Windows;

namespace Ixtera.GARVEREN.DependencyProperties
{
    public static class Help
    {
        public static readonly DependencyProperty HelpFileProperty = DependencyProperty.RegisterAttached(
            "HelpFile", typeof(string), typeof(Help), new PropertyMetadata(null));

        public static readonly DependencyProperty HelpTopicsProperty = DependencyProperty.RegisterAttached(
            "HelpTopics", typeof(string), typeof(Help), new PropertyMetadata(null));

        public static string GetHelpFile(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpFileProperty);
        }

        public static void SetHelpFile(DependencyObject obj, string value)
        {
            obj.SetValue(HelpFileProperty, value);
        }

        public static string GetHelpTopics(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpTopicsProperty);
        }

        public static void SetHelpTopics(DependencyObject obj, string value)
        {
            obj.SetValue(HelpTopicsProperty, value);
        }
    }
}

/*
 * Holds two attached properties for text elements: a Watermark string that defaults to null, and a
 * read-only IsTrimmed flag on TextBlocks that GetIsTextTrimmedOnSizeChanged keeps up to date.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Controls
{
    public class Text : DependencyObject
    {
        #region Watermark

        public static readonly DependencyProperty WatermarkProperty =
                DependencyProperty.RegisterAttached("Watermark", typeof(string),
                typeof(Text), new PropertyMetadata(null));
        public static void SetWatermark(DependencyObject element, string value)
        {
            element.SetValue(WatermarkProperty, value);
        }
        /// <summary>
        /// The attribute only limits where designers offer the property; SetWatermark accepts any
        /// DependencyObject.
        /// </summary>
        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static string GetWatermark(DependencyObject element)
        {
            return (string)element.GetValue(WatermarkProperty);
        }

        #endregion Watermark

        #region IsTrimmed (A)

        /// <summary>
        /// Registered read-only so XAML and bindings can read IsTrimmed but not set it. Writes go
        /// through the private key, which SetIsTrimmed exposes to any caller.
        /// </summary>
        private static readonly DependencyPropertyKey IsTrimmedKey = DependencyProperty.RegisterAttachedReadOnly("IsTrimmed", typeof(bool), typeof(Text), new PropertyMetadata(false));
        public static readonly DependencyProperty IsTrimmedProperty = IsTrimmedKey.DependencyProperty;
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetIsTrimmed(TextBlock target)
        {
            return (bool) target.GetValue(IsTrimmedProperty);
        }
        public static void SetIsTrimmed(TextBlock target, bool value)
        {
            target.SetValue(IsTrimmedKey, value);
        }

        #endregion IsTrimmed (A)
    }
}

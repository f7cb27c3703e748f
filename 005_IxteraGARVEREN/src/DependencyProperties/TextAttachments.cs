/*
 * Lets markup style a TextBlock or TextBox through one attached flags value each, instead of
 * separate setters. Each change handler tests the new value flag by flag with Contains. It then
 * assigns the matching font size, wrapping, weight, trimming, pixel snapping or themed foreground
 * brush. Checks run in a fixed order, so when flags for the same setting are combined, the later
 * check wins. Settings are only ever assigned, never reverted: clearing a flag later leaves in
 * place what an earlier value set.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.DependencyProperties
{
    public class TextAttachments
    {
        /// <summary>
        /// Registered with TextBlockProperties.None as the default. The change callback fires only
        /// when the value actually changes, so assigning the same flags again applies nothing.
        /// </summary>
        public static readonly DependencyProperty TextBlockPropertiesProperty =
            DependencyProperty.RegisterAttached("TextBlockProperties", typeof(TextBlockProperties), typeof(TextAttachments),
            new PropertyMetadata(TextBlockProperties.None, OnTextBlockBStyleStatePropertyChanged));

        public static readonly DependencyProperty TextBoxPropertiesProperty =
            DependencyProperty.RegisterAttached("TextBoxProperties", typeof(TextBoxProperties), typeof(TextAttachments),
            new PropertyMetadata(TextBoxProperties.None, OnTextBoxStyleStatePropertyChanged));

        /// <summary>
        /// AttachedPropertyBrowsableForType makes designers offer the property only on TextBlock,
        /// and the getter's TextBlock parameter also restricts typed callers.
        /// </summary>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static TextBlockProperties GetTextBlockProperties(TextBlock element)
        {
            return (TextBlockProperties)element.GetValue(TextBlockPropertiesProperty);
        }

        [AttachedPropertyBrowsableForType(typeof(TextBox))]
        public static TextBoxProperties GetTextBoxProperties(TextBox element)
        {
            return (TextBoxProperties)element.GetValue(TextBoxPropertiesProperty);
        }

        public static void SetTextBlockProperties(TextBlock element, TextBlockProperties value)
        {
            element.SetValue(TextBlockPropertiesProperty, value);
        }

        public static void SetTextBoxProperties(TextBox element, TextBoxProperties value)
        {
            element.SetValue(TextBoxPropertiesProperty, value);
        }

        /// <summary>
        /// True when the two values share at least one set bit, so a multi-bit item matches if any
        /// one of its bits is present.
        /// </summary>
        private static bool Contains(TextBlockProperties itemsList, TextBlockProperties item)
        {
            return (((itemsList & item)) != 0);
        }

        private static bool Contains(TextBoxProperties itemsList, TextBoxProperties item)
        {
            return (((itemsList & item)) != 0);
        }


        private static void OnTextBlockBStyleStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = d as TextBlock;

            // Returns without effect when the property is attached to something other than a
            // TextBlock, since the handler only knows TextBlock members.
            if (textBlock == null || e.NewValue == null) return;

            var values = (TextBlockProperties)e.NewValue;
            // Size flags are checked smallest first. For example, S17 | S30 passes both tests and
            // ends at FontSize 30, because the later assignment overwrites 17.
            if (Contains(values, TextBlockProperties.S17))
            {
                textBlock.FontSize = 17;
            }
            if (Contains(values, TextBlockProperties.S18))
            {
                textBlock.FontSize = 18;
            }
            if (Contains(values, TextBlockProperties.S26))
            {
                textBlock.FontSize = 26;
            }
            if (Contains(values, TextBlockProperties.S30))
            {
                textBlock.FontSize = 30;
            }
            // If both wrap flags are set, WrapWithOverflow wins because it is checked later.
            if (Contains(values, TextBlockProperties.Wrap))
            {
                textBlock.TextWrapping = TextWrapping.Wrap;
            }
            if (Contains(values, TextBlockProperties.WrapWithOverlow))
            {
                textBlock.TextWrapping = TextWrapping.WrapWithOverflow;
            }
            if (Contains(values, TextBlockProperties.Bold))
            {
                textBlock.FontWeight = FontWeights.Bold;
            }
            // Turns off both device-pixel snapping and layout rounding together; this is the only
            // flag that changes two properties.
            if (Contains(values, TextBlockProperties.IgnorePixelSnap))
            {
                textBlock.SnapsToDevicePixels = false;
                textBlock.UseLayoutRounding = false;
            }
            // As with wrapping, WordEllipsis overrides CharacterEllipsis when both are set.
            if (Contains(values, TextBlockProperties.CharacterEllipses))
            {
                textBlock.TextTrimming = TextTrimming.CharacterEllipsis;
            }
            if (Contains(values, TextBlockProperties.WordEllipses))
            {
                textBlock.TextTrimming = TextTrimming.WordEllipsis;
            }
            // Brushes are looked up once by key from the element's resources at change time. A
            // missing key or a non-Brush resource sets Foreground to null. Later changes to the
            // resource are not followed, and when several colour flags are set, the last one
            // checked wins.
            if (Contains(values, TextBlockProperties.GARVEREN_FG_S01))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S01") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBlockProperties.GARVEREN_FG_S03))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S03") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBlockProperties.GARVEREN_FG_S04))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S04") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBlockProperties.GARVEREN_FG_S05))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S05") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBlockProperties.GARVEREN_FG_S07))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S07") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBlockProperties.GARVEREN_FG_S08))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S08") as System.Windows.Media.Brush;
            }
        }

        /// <summary>
        /// Mirrors the TextBlock handler for TextBox but has no pixel-snap or trimming steps, so
        /// only sizes, wrapping, bold and the foreground brushes apply.
        /// </summary>
        private static void OnTextBoxStyleStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = d as TextBox;

            if (textBlock == null || e.NewValue == null) return;

            // Uses the same order as for TextBlock: S17 | S26 ends at 26, and any combined colour
            // flags end at the last one tested.
            var values = (TextBoxProperties)e.NewValue;
            if (Contains(values, TextBoxProperties.S17))
            {
                textBlock.FontSize = 17;
            }
            if (Contains(values, TextBoxProperties.S18))
            {
                textBlock.FontSize = 18;
            }
            if (Contains(values, TextBoxProperties.S26))
            {
                textBlock.FontSize = 26;
            }
            if (Contains(values, TextBoxProperties.S30))
            {
                textBlock.FontSize = 30;
            }
            if (Contains(values, TextBoxProperties.Wrap))
            {
                textBlock.TextWrapping = TextWrapping.Wrap;
            }
            if (Contains(values, TextBoxProperties.WrapWithOverlow))
            {
                textBlock.TextWrapping = TextWrapping.WrapWithOverflow;
            }
            if (Contains(values, TextBoxProperties.Bold))
            {
                textBlock.FontWeight = FontWeights.Bold;
            }
            if (Contains(values, TextBoxProperties.GARVEREN_FG_S01))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S01") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBoxProperties.GARVEREN_FG_S03))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S03") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBoxProperties.GARVEREN_FG_S04))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S04") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBoxProperties.GARVEREN_FG_S05))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S05") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBoxProperties.GARVEREN_FG_S07))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S07") as System.Windows.Media.Brush;
            }
            if (Contains(values, TextBoxProperties.GARVEREN_FG_S08))
            {
                textBlock.Foreground = textBlock.TryFindResource("GARVEREN_FG_S08") as System.Windows.Media.Brush;
            }
        }
    }
}

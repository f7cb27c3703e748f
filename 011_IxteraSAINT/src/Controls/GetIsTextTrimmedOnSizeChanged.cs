/*
 * Keeps the read-only Text.IsTrimmed value on a TextBlock current by recomputing it whenever the
 * block resizes or one of its bindings pushes a new value. ToolTip's IsAutomatic callback calls
 * Activate when the flag turns on and Deactivate when it turns off.
 */
using System.Windows;
using System.Windows.Controls;
using Ixtera.SAINT.Controls.Extensions;

namespace Ixtera.SAINT.Controls
{
    internal class GetIsTextTrimmedOnSizeChanged
    {
        internal static void Activate(TextBlock textBlock)
        {
            textBlock.SizeChanged += OnTextBlockSizeChanged;
            // TargetUpdated is raised only for bindings that set NotifyOnTargetUpdated. Text
            // changes from other bindings are picked up only at the next size change.
            textBlock.TargetUpdated += OnTargetUpdated;
        }

        internal static void Deactivate(TextBlock textBlock)
        {
            textBlock.SizeChanged -= OnTextBlockSizeChanged;
            textBlock.TargetUpdated -= OnTargetUpdated;
        }

        private static void OnTargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs dataTransferEventArgs)
        {
            UpdateIsTextTrimmedProperty(sender);
        }

        private static void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateIsTextTrimmedProperty(sender);
        }

        private static void UpdateIsTextTrimmedProperty(object sender)
        {
            var textBlock = sender as TextBlock;
            if (textBlock == null)
                return;

            // With trimming disabled the text is never cut, so false is stored without calling
            // IsTrimmed.
            if (textBlock.TextTrimming == TextTrimming.None)
            {
                Text.SetIsTrimmed(textBlock, false);
            }
            else
            {
                Text.SetIsTrimmed(textBlock, textBlock.IsTrimmed());
            }
        }
    }
}

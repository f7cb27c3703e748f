using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ixtera.GARVEREN.Controls.Extensions;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Provides a proper wrapper for the property: <see cref="AttachedProperties.IsTextTrimmedProperty"/>.
    /// </summary>
    internal class GetIsTextTrimmedOnSizeChanged
    {
        /// <summary>
        /// Activates this state-depending value update callback for the specified <paramref name="textBlock"/>.
        /// </summary>
        /// <param name="textBlock"></param>
        internal static void Activate(TextBlock textBlock)
        {
            // update when the size changes
            textBlock.SizeChanged += OnTextBlockSizeChanged;

            // update when text or font size changes
            textBlock.TargetUpdated += OnTargetUpdated;
        }

        /// <summary>
        /// Deactivates this state-depending value update callback for the specified <paramref name="textBlock"/>.
        /// </summary>
        /// <param name="textBlock"></param>
        internal static void Deactivate(TextBlock textBlock)
        {
            textBlock.SizeChanged -= OnTextBlockSizeChanged;
            textBlock.TargetUpdated -= OnTargetUpdated;
        }

        private static void OnTargetUpdated(object sender, DataTransferEventArgs dataTransferEventArgs)
        {
            UpdateIsTextTrimmedProperty(sender);
        }

        /// <summary>
        /// Updates the IsTextTrimmed property of the sender object after the size has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SizeChangedEventArgs"/> instance containing the event data.</param>
        private static void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateIsTextTrimmedProperty(sender);
        }

        /// <summary>
        /// Updates the <see cref="AttachedProperties.IsTextTrimmedProperty"/> of the sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private static void UpdateIsTextTrimmedProperty(object sender)
        {
            var tblock = sender as TextBlock;

            if (tblock == null) return;

            if (tblock.TextTrimming == TextTrimming.None)
            {
                AttachedProperties.SetIsTextTrimmed(tblock, false);
            }
            else
            {
                AttachedProperties.SetIsTextTrimmed(tblock, tblock.IsTextTrimmed());
            }
        }
    }
}

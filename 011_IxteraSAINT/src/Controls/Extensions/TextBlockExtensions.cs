/*
 * Decides whether a TextBlock's text needs more height or width than the block's actual size, by
 * measuring it with FormattedText. A single Run is measured whole, wrapped at the padded width.
 * Several inlines are laid out word by word in a simulated wrap whose line heights are summed.
 * CreateFormattedText builds each measurement from the Run's own font settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Ixtera.SAINT.Controls.Extensions
{
    public static class TextBlockExtensions
    {
        /// <summary>
        /// Returns false for a block with no inlines, or for a single inline that is not a Run.
        /// Comparisons ignore differences up to 0.001, so layout rounding does not count as
        /// trimming.
        /// </summary>
        public static bool IsTrimmed(this TextBlock textBlock)
        {
            // Starts with one empty line of height 0 that grows to the height of its tallest word.
            var lineHeights = new List<double> { 0 };

            if (textBlock.Inlines.Count == 1)
            {
                if (textBlock.Inlines.FirstInline is Run firstInline)
                {
                    var testFormattedText = CreateFormattedText(
                        firstInline,
                        textBlock.ActualWidth - textBlock.Padding.Left - textBlock.Padding.Right);

                    if (testFormattedText.Height > textBlock.ActualHeight && Math.Abs(testFormattedText.Height - textBlock.ActualHeight) > 0.001)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Remaining room on the current line; unlike the single-Run path, padding is not
                // subtracted here.
                var width = textBlock.ActualWidth;

                foreach (var run in textBlock.Inlines.OfType<Run>())
                {
                    var words = run.Text.Split();

                    for (var i = 0; i < words.Length; i++)
                    {
                        var word = words[i];
                        const double epsilon = 0.001;
                        var lineHeight = lineHeights.Last();
                        FormattedText testFormattedText = null;

                        // Every word but the run's last is measured with one trailing space, since
                        // Split() with no arguments dropped the whitespace between words.
                        if (i != words.Length - 1)
                        {
                            testFormattedText = CreateFormattedText(run, word + " ");
                        }
                        else
                        {
                            testFormattedText = CreateFormattedText(run, word);
                        }

                        // A single word wider than the whole block can never fit on any line.
                        if (testFormattedText.Width > textBlock.ActualWidth &&
                            Math.Abs(testFormattedText.Width - textBlock.ActualWidth) > epsilon)
                        {
                            return true;
                        }

                        // A word that fits with its trailing space stays on this line; the next
                        // branch also keeps it here when only the space overflows.
                        if (width - testFormattedText.WidthIncludingTrailingWhitespace > -epsilon)
                        {
                            if (lineHeight < testFormattedText.Height)
                            {
                                lineHeights[lineHeights.Count - 1] = testFormattedText.Height;
                            }

                            width -= testFormattedText.WidthIncludingTrailingWhitespace;
                        }
                        else if (width - testFormattedText.Width > -epsilon)
                        {
                            if (lineHeight < testFormattedText.Height)
                            {
                                lineHeights[lineHeights.Count - 1] = testFormattedText.Height;
                            }

                            width -= testFormattedText.Width;
                        }
                        else
                        {
                            // Example: width 100 and words 'alpha ' 40, 'beta ' 40, 'gamma' 30.
                            // Room goes 100, 60, 20; gamma exceeds 20, so a new line starts with
                            // 70 left.
                            lineHeights.Add(testFormattedText.Height);
                            width = textBlock.ActualWidth - testFormattedText.WidthIncludingTrailingWhitespace;
                        }

                        // Checked after each word, so the method stops as soon as the summed lines
                        // outgrow the block.
                        var actualTextHeight = lineHeights.Sum(height => height);
                        if (actualTextHeight > textBlock.ActualHeight && Math.Abs(actualTextHeight - textBlock.ActualHeight) > epsilon)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static FormattedText CreateFormattedText(Run run, double? maxWidth = null)
        {
            return CreateFormattedText(run, run.Text, maxWidth);
        }

        /// <summary>
        /// MaxTextWidth, when given, makes the text wrap so Height covers every wrapped line;
        /// Trimming None keeps the full text measured.
        /// </summary>
        private static FormattedText CreateFormattedText(Run run, string text, double? maxWidth = null)
        {
            var typeface = new Typeface(
                run.FontFamily,
                run.FontStyle,
                run.FontWeight,
                run.FontStretch);
            var testFormattedText = new FormattedText(
                text,
                Thread.CurrentThread.CurrentCulture,
                run.FlowDirection,
                typeface,
                run.FontSize,
                run.Foreground);

            if (maxWidth != null)
            {
                testFormattedText.MaxTextWidth = (double)maxWidth;
            }

            testFormattedText.Trimming = TextTrimming.None;
            return testFormattedText;
        }
    }
}

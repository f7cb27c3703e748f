using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Ixtera.GARVEREN.Controls.Extensions
{
    /// <summary>
    ///     Provides extensions for the text block control.
    /// </summary>
    public static class TextBlockExtensions
    {
        #region Methods

        /// <summary>
        ///     Determines whether the text of the specified text block is trimmed.
        /// </summary>
        /// <param name="textBlock">The text block.</param>
        /// <returns>
        ///   <c>true</c> if the text is trimmed otherwise <c>false</c>.
        /// </returns>
        /// <remarks>
        ///     Any properties that can be changed at runtime and which affect the layout/visuals of a <see cref="TextBlock"/>
        ///     should be added to <see cref="CreateFormattedText(Run, System.Nullable{double})"/> to take those changes into account.
        /// </remarks>
        public static bool IsTextTrimmed(this TextBlock textBlock)
        {
            List<double> lineHeights = new List<double> { 0.0 };

            //handle simple strings without any inlines
            if (textBlock.Inlines.Count == 1)
            {
                Run run = textBlock.Inlines.FirstInline as Run;

                if (run != null)
                {
                    var formatttedText = CreateFormattedText(run, textBlock.ActualWidth - textBlock.Padding.Left - textBlock.Padding.Right);
                    return formatttedText.Height > textBlock.ActualHeight && System.Math.Abs(formatttedText.Height - textBlock.ActualHeight) > 0.001;
                }
            }
            else
            {
                double remainingWidth = textBlock.ActualWidth;
                //handle strings with multiple inlines
                foreach (Run run in textBlock.Inlines.OfType<Run>())
                {
                    string[] words = run.Text.Split();

                    for (int i = 0; i < words.Length; i++)
                    {
                        string word = words[i];
                        double currentLineHeight = lineHeights.Last();

                        //append trailing whitespace to all but last word in text block
                        String whitespace = (i != words.Length - 1) ? " " : String.Empty;

                        FormattedText formatttedText = CreateFormattedText(run, word + whitespace);

                        if (formatttedText.Width > textBlock.ActualWidth && System.Math.Abs(formatttedText.Width - textBlock.ActualWidth) > 0.001)
                        {
                            return true;
                        }

                        if (remainingWidth - formatttedText.WidthIncludingTrailingWhitespace > -0.001)
                        {
                            if (currentLineHeight < formatttedText.Height)
                            {
                                lineHeights[lineHeights.Count - 1] = formatttedText.Height;
                            }

                            remainingWidth -= formatttedText.WidthIncludingTrailingWhitespace;
                        }
                        else
                        {
                            if (remainingWidth - formatttedText.Width > -0.001)
                            {
                                if (currentLineHeight < formatttedText.Height)
                                {
                                    lineHeights[lineHeights.Count - 1] = formatttedText.Height;
                                }

                                remainingWidth -= formatttedText.Width;
                            }
                            else
                            {
                                lineHeights.Add(formatttedText.Height);
                                remainingWidth = textBlock.ActualWidth - formatttedText.WidthIncludingTrailingWhitespace;
                            }
                        }

                        double textHeight = lineHeights.Sum(lineHeight => lineHeight);
                        if (textHeight > textBlock.ActualHeight && System.Math.Abs(textHeight - textBlock.ActualHeight) > 0.001)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a text out of a <see cref="Run"/> to take changes of the visual properties into account.
        /// </summary>
        /// <param name="run">The run.</param>
        /// <param name="maxWidth">The maximum width of the text.</param>
        /// <returns></returns>
        private static FormattedText CreateFormattedText(Run run, double? maxWidth = null)
        {
            return CreateFormattedText(run, run.Text, maxWidth);
        }

        private static FormattedText CreateFormattedText(Run run, string text, double? maxWidth = null)
        {
            Typeface typeface = new Typeface(run.FontFamily, run.FontStyle, run.FontWeight, run.FontStretch);
            FormattedText formattedText = new FormattedText(text, Thread.CurrentThread.CurrentCulture, run.FlowDirection, typeface, run.FontSize, run.Foreground);
            if (maxWidth != null)
                formattedText.MaxTextWidth = maxWidth.Value;

            formattedText.Trimming = TextTrimming.None;

            return formattedText;
        }
        #endregion
    }
}

/*
 * Provides an inheritable IsAutomatic flag that, on TextBlocks, starts or stops live tracking of
 * Text.IsTrimmed through GetIsTextTrimmedOnSizeChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Ixtera.SAINT.Controls
{
    public class ToolTip : DependencyObject
    {
        #region IsAutomatic

        public static readonly DependencyProperty IsAutomaticProperty =
            DependencyProperty.RegisterAttached
            (
                "IsAutomatic",
                typeof(bool),
                typeof(ToolTip),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, IsAutomaticChangedCallback)
            );

        public static bool GetIsAutomatic(DependencyObject element)
        {
            // Fails early with ArgumentNullException rather than calling GetValue on null.
            if (element == null) throw new ArgumentNullException("element");
            return (bool)element.GetValue(IsAutomaticProperty);
        }
        public static void SetIsAutomatic(DependencyObject element, bool value)
        {
            if (element == null) throw new ArgumentNullException("element");
            element.SetValue(IsAutomaticProperty, value);
        }

        #endregion IsAutomatic

        #region Changed Callback

        static void IsAutomaticChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Other element types still store and pass on the value but start no tracking.
            if (d is TextBlock)
            {
                var textBlock = d as TextBlock;

                // A missing or non-bool new value reads as false and deactivates tracking.
                if ((e.NewValue as bool?).GetValueOrDefault(false))
                {
                    GetIsTextTrimmedOnSizeChanged.Activate(textBlock);
                }
                else
                {
                    GetIsTextTrimmedOnSizeChanged.Deactivate(textBlock);
                }
            }
        }

        #endregion Changed Callback
    }
}

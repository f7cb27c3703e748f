/*
 * Picks a brush resource for a WPF Color by its brightness: colours whose HLS lightness is at
 * least 0.9 get "GARVEREN_BG_S12", all others "GARVEREN_BG_S01". For example, white has L = 1.0
 * and takes the first branch.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Ixtera.GARVEREN.Converter;

namespace Ixtera.GARVEREN.Controls
{
    public class ColorToStrokeConverter : ConverterExtensionBase
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing assumes the bound value is a Color; any other value throws here.
            var color = (Color)value;

            var hlsColor = HLSColor.FromRGB(color);
            if (hlsColor.L >= 0.9)
            {
                // TryFindResource searches from the main window and returns null instead of
                // throwing when the key is missing.
                return Application.Current.MainWindow.TryFindResource("GARVEREN_BG_S12");
            }

            return Application.Current.MainWindow.TryFindResource("GARVEREN_BG_S01");
        }
    }
}

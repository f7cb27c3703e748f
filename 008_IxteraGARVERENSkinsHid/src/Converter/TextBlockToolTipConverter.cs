/*
 * Builds tooltip content from a TextBlock: a new wrapping, untrimmed TextBlock at size 12 that
 * holds copies of the source's Run inlines. The font and foreground come from application
 * resources by key. If a key is missing, TryFindResource yields null and that property is set to
 * null.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Skins.Hid.Converter {
    internal class TextBlockToolTipConverter : IValueConverter {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture ) {
            var source = value as TextBlock;

            if ( source != null ) {
                return CreateToolTipContent( source );
            }

            return null;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture ) {
            return DependencyProperty.UnsetValue;
        }

        private TextBlock CreateToolTipContent( TextBlock source ) {
            if ( source != null ) {
                var foregroundBrush = Application.Current.TryFindResource( "GARVEREN_FG_S01" ) as SolidColorBrush;

                var toolTip = new TextBlock {
                    FontSize = 12,
                    TextTrimming = TextTrimming.None,
                    TextWrapping = TextWrapping.Wrap,
                    FontFamily = Application.Current.TryFindResource( "GARVEREN_Font_Base_Arial" ) as FontFamily,
                    Foreground = foregroundBrush
                };

                // Only Run inlines are copied, so other inline kinds such as line breaks or spans
                // are dropped. Each run is cloned with XamlClone so the source keeps its own
                // inlines, and the copy's foreground is overwritten with the tooltip brush.
                foreach (
                    var run in source.Inlines.OfType<Run>()
                        .Select( run => Ixtera.GARVEREN.Extensions.Wpf.DependencyObjectExtensions.XamlClone( run ) ) ) {
                    run.Foreground = foregroundBrush;

                    toolTip.Inlines.Add( run );
                }

                return toolTip;
            }

            return null;
        }
    }
}

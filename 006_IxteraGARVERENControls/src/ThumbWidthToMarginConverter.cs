/*
 * Turns a numeric width into a horizontal Thickness of half that width on the left and right,
 * negated when Negativ is set; for example, 20 gives (10,0,10,0), or (−10,0,−10,0) when negated.
 */
using System;
using System.Globalization;
using System.Windows;
using Ixtera.GARVEREN.Converter;

namespace Ixtera.GARVEREN.Controls
{
    public class ThumbWidthToMarginConverter : ConverterExtensionBase
    {
        public ThumbWidthToMarginConverter(){}
        
        public ThumbWidthToMarginConverter(bool isNegativ)
        {
            Negativ = isNegativ;
        }

        public bool Negativ { get; set; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed double; any other type throws here.
            var width = (double)value;
            var margin = width / 2;
            if (Negativ)
            {
                margin *= -1;
            }
            
            return new Thickness(margin, 0, margin, 0);
        }
    }
}

/*
 * Scales a bound double down to one fifth of its value, and does not support converting back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
namespace Ixtera.GARVEREN.Controls.Converter
{
    class ModuleListViewItemSizeConverter : IValueConverter
    {
        public object Convert(object value , Type targetType , object parameter , CultureInfo culture)
        {
            // Requires a boxed double; an int or null throws here.
            double actualWidthValue = (double)value;            
            // For example, a width of 500 gives 100.
            return actualWidthValue * 0.2;
        }

        public object ConvertBack(object value , Type targetType , object parameter , CultureInfo culture)
        {
            // The binding treats UnsetValue as "no value", so nothing is written back.
            return DependencyProperty.UnsetValue;
        }

    }
}

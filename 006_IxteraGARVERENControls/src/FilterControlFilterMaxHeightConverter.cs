/*
 * Computes the height left for an expanded filter from two inputs: values[0] is a maximum height
 * and values[1] the number of expanded filters.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Converter class to calculate the max height of all opened filter controls
    /// </summary>
    class FilterControlFilterMaxHeightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double maxHeight;
            int countOfExpandedFilterControls;

            // Both inputs must be present, set and parseable, otherwise NaN is returned. Example:
            // 500 and 3 give 500 − (3 − 1) × 34 − 30 − 24 = 378.
            if (values[0] != null && values[1] != null
                && values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue
                    && int.TryParse(values[1].ToString(), out countOfExpandedFilterControls)
                        && double.TryParse(values[0].ToString(), out maxHeight))
                return maxHeight - ((countOfExpandedFilterControls - 1) * 34) - 30 - 24;

            return Double.NaN;
        }

        /// <summary>
        /// Returns two nulls, so nothing meaningful is written back to the sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[2];
        }
    }
}

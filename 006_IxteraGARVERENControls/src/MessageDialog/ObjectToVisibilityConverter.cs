/*
 * Maps any bound value to Visible and null to Collapsed, for one-way bindings only.
 */
namespace Ixtera.GARVEREN.Controls.MessageDialog
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converts an object to visibilty .
    /// </summary>
    public class ObjectToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts an object to visibility.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// Returns a converted object.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only null collapses: an empty string, zero or false is still non-null and gives
            // Visible. Collapsed is used rather than Hidden, so the element also gives up its
            // layout space.
            Visibility visible = Visibility.Collapsed;
            if (value != null)
            {
                visible = Visibility.Visible;
            }

            return visible;
        }

        /// <summary>
        /// Converts an object back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// Always return UnsetValue.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // UnsetValue tells the binding engine that no value was produced, so a two-way binding
            // never writes back to its source.
            return DependencyProperty.UnsetValue;
        }
    }
}

namespace Ixtera.GARVEREN.WpfExtensions.Controls.ExceptionDialog
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converts IsExpanded to GridLength
    /// </summary>
    public class IsExpandedToGridLengthConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a <see cref="Boolean" />-value to a GridLength.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>A star sized <see cref="GridLength"/> if expanded, otherwise an auto sized one.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isExpanded = false;
            bool.TryParse(value.ToString(), out isExpanded);

            if (isExpanded)
            {
                return new GridLength(1, GridUnitType.Star);
            }
            else
            {
                return new GridLength(1, GridUnitType.Auto);
            }
        }

        /// <summary>
        /// Converts GridLength back to a boolean. Not implemented.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>UnsetValue</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }

        #endregion
    }
}

/*
 * Converts any bound object to the product version of the assembly that defines its runtime type,
 * using the GetProductVersion extension. The conversion works one way only.
 */
namespace Ixtera.GARVEREN.Controls.AboutDialog.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Ixtera.GARVEREN.Extensions;

    public class ValueToAssemblyVersionConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null source gives null. For example, binding the dialog's view model shows the
            // version of the assembly that defines AboutDialogViewModel.
            if (value != null)
            {
                return value.GetType().Assembly.GetProductVersion();
            }

            return null;
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning DependencyProperty.UnsetValue tells the binding engine to write nothing
            // back to the source.
            return DependencyProperty.UnsetValue;
        }
        #endregion
    }
}

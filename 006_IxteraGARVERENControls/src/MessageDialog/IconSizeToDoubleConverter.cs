namespace Ixtera.GARVEREN.Controls.MessageDialog
{
    using System;
    using System.Windows.Data;

    /// <summary>
    /// Converts the icon size to a double.
    /// </summary>
    public class IconSizeToDoubleConverter : IValueConverter
    {
        /// <summary>
        /// Converts the value to the size.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Ignored</param>
        /// <param name="parameter">Ignored</param>
        /// <param name="culture">Ignored</param>
        /// <returns>The size of the Icon.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 32d;
        }

        /// <summary>
        /// Try to convert back the size in an icon.
        /// </summary>
        /// <param name="value">Ignored</param>
        /// <param name="targetType">Ignored</param>
        /// <param name="parameter">Ignored</param>
        /// <param name="culture">Ignored</param>
        /// <returns>Nothing</returns>
        /// <exception cref="System.NotImplementedException">Always thrown; converting back is not supported.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

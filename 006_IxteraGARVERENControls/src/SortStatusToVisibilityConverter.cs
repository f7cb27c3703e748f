using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Converts a sort status to a visibility.
    /// </summary>
    /// <remarks>
    /// The value is visible when it matches the converter parameter, ignoring case.
    /// </remarks>
    internal class SortStatusToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts the specified value to a visibility.
        /// </summary>
        /// <param name="value">the value whose text is compared with the parameter</param>
        /// <param name="targetType">unused parameter which must be overrided by IValueConverter.Convert</param>
        /// <param name="parameter">the text the value must match</param>
        /// <param name="culture">unused parameter which must be overrided by IValueConverter.Convert</param>
        /// <returns>Visible if value and parameter match ignoring case; otherwise Hidden</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && parameter != null && String.Compare(value.ToString(), parameter.ToString(), StringComparison.InvariantCultureIgnoreCase)==0)
            {
                return Visibility.Visible;
            }

            return Visibility.Hidden;
        }

        /// <summary>
        /// Unsupported method; will throw NotSupportedException if it is called.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}

/*
 * Returns Visible when the value's text parses as an integer of 0 or more, and Hidden otherwise;
 * for example, -1, null or "abc" give Hidden.
 */
using System;
using System.Windows;

namespace Ixtera.GARVEREN.Controls
{
  internal class SelectedIndexToVisibilityConverter : System.Windows.Data.IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      int index = -2;
      if (value != null && 
        int.TryParse(value.ToString(), out index) && 
        index > -1)
      {
        return Visibility.Visible;
      }

      return Visibility.Hidden;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Conversion back is not supported; UnsetValue tells the binding to skip it.
      return DependencyProperty.UnsetValue;
    }

    #endregion
  }
}

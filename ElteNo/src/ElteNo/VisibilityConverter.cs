/*
 * Maps a boolean to Visibility for bindings: true shows the element, and false collapses it so
 * that it takes no layout space rather than only being hidden.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ElteNo
{
  /// <summary>
  /// Convert true to visible, false to Collapsed.
  /// </summary> 
  public class VisibilityConverter : IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Non-bool input, null included, throws ArgumentException rather than falling back to a
      // visibility.
      if (value is bool)
        return (bool)value ? Visibility.Visible : Visibility.Collapsed;
      else
        throw new ArgumentException("The VisibilityConverter class only converts bool type, not " + value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
    #endregion
  }
}

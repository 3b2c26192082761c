/*
 * Inverts a boolean for data bindings, applying the same negation in Convert and ConvertBack so
 * that a two-way binding round-trips its value.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ElteNo
{
  internal class NotConverter : IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Null fails this test as well, so an unset source throws instead of converting to a
      // default.
      if (value is bool)
        return !((bool)value);
      else
        throw new ArgumentException("The NotConverter class only converts bool type, not " + value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value is bool)
        return !((bool)value);
      else
        throw new ArgumentException("The NotConverter class only converts bool type, not " + value);
    }
    #endregion
  }
}

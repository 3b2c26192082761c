/*
 * Turns an integer count of seconds into a clock-style string for display bindings, switching to a
 * form with hours once the span reaches an hour.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ElteNo
{
  /// <summary>
  /// Convert seconds into TimeSpan format for bind to readable string value
  /// </summary> 
  internal class SecondsConverter : IValueConverter
  {
    /// <summary>
    /// The backslashes escape the colons, which TimeSpan custom format strings need in order to
    /// treat them as literals.
    /// </summary>
    private string Format = "m\\:ss";
    private string LongFormat = "h\\:mm\\:ss";
    
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Only a boxed int passes; a long, a digit string or null throws ArgumentException.
      if (value is int)
      {
        
        TimeSpan timeSpan = TimeSpan.FromSeconds((int)value);
        
        // Only the Hours component is tested: 75 gives 1:15 through Format, while 3725 gives
        // 1:02:05 through LongFormat.
        if (timeSpan.Hours == 0)
          return timeSpan.ToString(this.Format);
        else
          return timeSpan.ToString(this.LongFormat);
      }
      else
        throw new ArgumentException("The SecondsConverter class only converts integer type, not " + value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
    #endregion
  }
}

/*
 * WPF converter that shows an element when the value is a non-empty string, true, or a non-zero
 * uint, and collapses it otherwise; a parameter starting with "neg", in any letter case, flips
 * that.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zalrevel.Startup
{
    public class VisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var invert = false;
            var p = parameter as string;
            if (p != null && p.ToLower().StartsWith("neg"))
            {
                invert = true;
            }

            bool? b = null;
            if (value is string)
            {
                b = !string.IsNullOrEmpty((string) value);
            }
            if (value is bool)
            {
                b = (bool)value;
            }
            if (value is uint)
            {
                b = ((uint) value != 0);
            }
            if (b != null)
            {
                // Visible when b differs from invert: true with no parameter gives Visible, and
                // true with "Negate" gives Collapsed. Other value types, such as int, get
                // UnsetValue below.
                return (b == invert) ? Visibility.Collapsed : Visibility.Visible;
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IValueConverter Members
    }
}

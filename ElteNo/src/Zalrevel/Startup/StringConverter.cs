/*
 * WPF converter that picks one entry from a comma- or semicolon-separated ConverterParameter. True
 * picks the first entry and false the second, an int or uint is used as the index, and any other
 * value picks the first.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Zalrevel.Startup
{
    public class StringConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var args = (parameter as string).Split(new char[] { ',', ';' });
            if (args.Length == 0)
            {
                return null;
            }

            var index = 0;
            if (value is bool)
            {
                if ((bool)value)
                {
                    index = 0;
                }
                else
                {
                    index = 1;
                }
            }
            else if (value is uint)
            {
                // A uint above int.MaxValue wraps to a negative index here and is then clamped to
                // 0.
                index = (int)(uint)value;
            }
            else if (value is int)
            {
                index = (int)value;
            }

            // Clamps to the last entry: value 5 with "Off;Low;High" returns "High".
            if (index >= args.Length)
            {
                index = args.Length - 1;
            }

            if (index < 0)
            {
                index = 0;
            }
            return args[index];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IValueConverter Members
    }
}

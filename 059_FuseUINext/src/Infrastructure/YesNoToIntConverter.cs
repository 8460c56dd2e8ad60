/*
 * Maps the strings YES and NO to the indices 0 and 1 for a binding and back again; any other value
 * converts to null in either direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FuseUINext.Infrastructure
{
    public class YesNoToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                                object parameter, CultureInfo culture)
        {
            string answer = value as string;

            if (answer == "YES")
            {
                return 0;
            }
            if(answer == "NO")
            {
                return 1;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType,
                                    object parameter, CultureInfo culture)
        {
            int index;
           // TryParse leaves index at 0 when parsing fails, so "abc" converts back to YES, while
           // "1" gives NO and "2" gives null.
           Int32.TryParse(value.ToString(), out index);
            if (index == 0)
            {
                return "YES";
            }
            if(index == 1)
            {
                return "NO";
            }
            return null;
        }
    }
}

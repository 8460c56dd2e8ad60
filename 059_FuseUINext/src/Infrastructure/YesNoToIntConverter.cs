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
            string str = value as string;

            if (str == "YES")
            {
                return 0;
            }
            if(str == "NO")
            {
                return 1;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType,
                                    object parameter, CultureInfo culture)
        {
            int num;
           Int32.TryParse(value.ToString(), out num);
            if (num == 0)
            {
                return "YES";
            }
            if(num == 1)
            {
                return "NO";
            }
            return null;
        }
    }
}

using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// The list's item at the index given as parameter, or null past its end.
    /// </summary>
    public class ItemAtConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index = System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            return value is IList list && index < list.Count ? list[index] : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// Splits a list into groups of the size given as parameter; each group's items are in List.
    /// </summary>
    public class ListToGroupsConverter : IValueConverter
    {
        public class Group
        {
            public IList List { get; set; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IEnumerable items))
                return null;
            int size = System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            return items.Cast<object>().Chunk(size).Select(chunk => new Group { List = chunk }).ToList();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

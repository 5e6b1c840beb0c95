using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A notification's Type (Success, Error, Warning, else a plain notice) as the theme's colour
    /// for it, or as its icon when the target is text.
    /// </summary>
    public class NotificationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType == typeof(string))
                return GrialIconsFont.Bell;
            string key;
            switch (value?.ToString())
            {
                case "Success": key = "OkColor"; break;
                case "Error": key = "ErrorColor"; break;
                case "Warning": key = "WarningColor"; break;
                default: key = "NotificationColor"; break;
            }
            return Application.Current.Resources.TryGetValue(key, out var color) ? color : Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

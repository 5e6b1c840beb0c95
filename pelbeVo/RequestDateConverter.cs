using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A request's dates as its type shows them: vacations and day missions from–to, hour missions,
    /// overtime and permissions a day with from–to times, shift changes and penalties their day.
    /// </summary>
    public class RequestDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is MyRequestModel request))
                return null;
            string from = Day(request.FromDate);
            switch (request.Type)
            {
                case "V":
                case "M" when request.LeaveType != "Hours":
                    return from + " - " + Day(request.ToDate);
                case "M":
                case "O":
                case "L":
                    return from + "  " + Time(request.FromTime) + " - " + Time(request.ToTime);
                default:
                    return from;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

        static string Day(DateTimeOffset? date) => date?.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

        // Missions store times as "+HHmm", overtime and permissions as "HH:mm".
        static string Time(string time) => time == null || time.Contains(":") ? time : time.TrimStart('+').Insert(2, ":");
    }
}

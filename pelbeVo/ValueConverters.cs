/*
 * Three one-way converters that each turn a bound value into a bool: whether it is not null,
 * whether it is a non-empty string, and whether a count is 0 or missing. Each ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelbeVo
{
    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class IsNotEmptyStringConverter : IValueConverter
    {
        /// <summary>
        /// A value that is not a string becomes null through the "as" cast, so it gives false, the
        /// same as an empty string.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrEmpty(value as string);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// True for a count of 0 or no count at all: shows an empty list's placeholder.
    /// </summary>
    public class ZeroOrNullConverter : IValueConverter
    {
        /// <summary>
        /// Convert.ToInt32 rounds fractions and parses numeric strings. For example, 0.4 becomes 0
        /// and gives true, 2.6 becomes 3 and gives false, and a text such as "abc" throws
        /// FormatException.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value == null || System.Convert.ToInt32(value) == 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

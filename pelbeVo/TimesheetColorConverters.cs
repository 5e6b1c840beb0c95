/*
 * Turns a bound timesheet row into the text colour for one column. Each subclass supplies only the
 * test for its column (late arrival, early leave, overtime, notes) and may swap the resource key.
 * The shared Convert picks a key and reads its colour from the application's resources.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A timesheet row's colour for one of its cells: the theme's MarkColorKey colour when the row
    /// is marked for that cell, else the base text colour.
    /// </summary>
    public abstract class TimesheetColorConverter : IValueConverter
    {
        protected virtual string MarkColorKey => "ErrorColor";

        protected abstract bool IsMarked(TimesheetModel row);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a TimesheetModel, null included, gets BaseTextColor. For
            // example, with LateInColorConverter a LateComeD of 5 picks ErrorColor, and 0 picks
            // BaseTextColor.
            string key = value is TimesheetModel row && IsMarked(row) ? MarkColorKey : "BaseTextColor";
            // A key that is missing from the application resources gives Color.Default instead of
            // throwing.
            return Application.Current.Resources.TryGetValue(key, out var color) ? color : Color.Default;
        }

        /// <summary>
        /// The converters are one-way; writing a colour back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class LateInColorConverter : TimesheetColorConverter
    {
        protected override bool IsMarked(TimesheetModel row) => row.LateComeD > 0;
    }

    public class EarlyOutColorConverter : TimesheetColorConverter
    {
        protected override bool IsMarked(TimesheetModel row) => row.EarlyLeaveD > 0;
    }

    public class OvertimeColorConverter : TimesheetColorConverter
    {
        /// <summary>
        /// Overtime is marked with OkColor, while the other three converters keep ErrorColor.
        /// </summary>
        protected override string MarkColorKey => "OkColor";

        protected override bool IsMarked(TimesheetModel row) => row.OvertimeD > 0;
    }

    public class NotesColorConverter : TimesheetColorConverter
    {
        /// <summary>
        /// A row counts as marked as soon as Notes has any text, even just a space.
        /// </summary>
        protected override bool IsMarked(TimesheetModel row) => !string.IsNullOrEmpty(row.Notes);
    }
}

/*
 * Builds cell templates for late arrival, early departure and overtime values, each a centered,
 * tail-truncated label inside a grid. The label's text binds to the named property. Its color
 * comes from a converter found by key, first in the page's resources, then the application's.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class TimesheetPage : ContentPage
    {
        /// <summary>
        /// Each read returns a new template, and its factory runs once per created cell.
        /// </summary>
        public DataTemplate LateComeTemplate => new DataTemplate(() => CreateValueCell("LateCome", "latInColorConverter"));

        public DataTemplate EarlyLeaveTemplate => new DataTemplate(() => CreateValueCell("EarlyLeave", "earlyOutColorConverter"));

        public DataTemplate OvertimeTemplate => new DataTemplate(() => CreateValueCell("Overtime", "overtimeColorConverter"));

        View CreateValueCell(string path, string colorConverterKey)
        {
            Label label = new Label
            {
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            label.SetBinding(Label.TextProperty, new Binding(path));
            // Path "." passes the whole row item to the converter, so color can depend on several
            // fields.
            label.SetBinding(Label.TextColorProperty, new Binding(".", converter: (IValueConverter)FindResource(colorConverterKey)));

            Grid grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            grid.Children.Add(label);
            return grid;
        }

        object FindResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            // A missing key fails when a cell is built, not when the template property is read.
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}

/*
 * Declares a chart view and its two style enums. Four settings are bindable properties: the data,
 * the maximum value, the entry colour and the label colour. The remaining style settings are plain
 * properties.
 */
using System.Collections;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// None comes first, so a LineChart whose LineMode is never set holds None.
    /// </summary>
    public enum LineMode
    {
        None,
        Spline,
        Straight
    }

    public enum PointMode
    {
        None,
        Circle,
        Square
    }

    /// <summary>
    /// A line chart of ItemsSource; it holds the data and the look its users set (no chart is drawn).
    /// </summary>
    public class LineChart : View
    {
        /// <summary>
        /// Bindable, with a null default, so pages can bind data to it; it accepts any IEnumerable.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(LineChart), null);

        /// <summary>
        /// Defaults to 0 until a page sets or binds a maximum.
        /// </summary>
        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(LineChart), 0d);

        /// <summary>
        /// Color.Default marks the colour as unset and leaves it to the platform's default.
        /// </summary>
        public static readonly BindableProperty DefaultEntryColorProperty =
            BindableProperty.Create(nameof(DefaultEntryColor), typeof(Color), typeof(LineChart), Color.Default);

        public static readonly BindableProperty LabelColorProperty =
            BindableProperty.Create(nameof(LabelColor), typeof(Color), typeof(LineChart), Color.Default);

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public Color DefaultEntryColor
        {
            get => (Color)GetValue(DefaultEntryColorProperty);
            set => SetValue(DefaultEntryColorProperty, value);
        }

        public Color LabelColor
        {
            get => (Color)GetValue(LabelColorProperty);
            set => SetValue(LabelColorProperty, value);
        }

        /// <summary>
        /// From here on the settings are plain auto-properties: they are not bindable, raise no
        /// change notification, and default to None, 0 or false, or to StackOrientation's first
        /// value.
        /// </summary>
        public LineMode LineMode { get; set; }

        public PointMode PointMode { get; set; }

        public double LineSize { get; set; }

        public double PointSize { get; set; }

        public double LabelTextSize { get; set; }

        public double AreaAlpha { get; set; }

        public bool IsAnimated { get; set; }

        public bool ShowValueLabel { get; set; }

        public bool UseEntryValuesAsLabels { get; set; }

        public StackOrientation LabelOrientation { get; set; }

        public StackOrientation ValueLabelOrientation { get; set; }
    }
}

/*
 * Shows a centered label whose text, font size and color follow three of this view's bindable
 * properties. The bindings are built in the constructor with this view as their source, so they
 * keep working whatever BindingContext the view is given.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A ring filled to Value in ValueColor (no ring is drawn) with RingChartValueLabel in its middle.
    /// </summary>
    public class RingChart : ContentView
    {
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(RingChart), 0d);

        public static readonly BindableProperty ValueColorProperty =
            BindableProperty.Create(nameof(ValueColor), typeof(Color), typeof(RingChart), Color.Default);

        /// <summary>
        /// Null by default, so the label shows no text until this is set.
        /// </summary>
        public static readonly BindableProperty RingChartValueLabelProperty =
            BindableProperty.Create(nameof(RingChartValueLabel), typeof(string), typeof(RingChart), null);

        /// <summary>
        /// The label's font size starts at 14 until this is set.
        /// </summary>
        public static readonly BindableProperty RingChartValueLabelFontSizeProperty =
            BindableProperty.Create(nameof(RingChartValueLabelFontSize), typeof(double), typeof(RingChart), 14d);

        public static readonly BindableProperty RingChartTextColorProperty =
            BindableProperty.Create(nameof(RingChartTextColor), typeof(Color), typeof(RingChart), Color.Default);

        public RingChart()
        {
            var label = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            // Binds by property name with this view as the source. A change made through SetValue
            // on RingChartValueLabel reaches Label.Text with no further code here.
            label.SetBinding(Label.TextProperty, new Binding(nameof(RingChartValueLabel), source: this));
            label.SetBinding(Label.FontSizeProperty, new Binding(nameof(RingChartValueLabelFontSize), source: this));
            // Color.Default leaves the label with its platform text color until a color is set.
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(RingChartTextColor), source: this));
            Content = label;
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public Color ValueColor
        {
            get => (Color)GetValue(ValueColorProperty);
            set => SetValue(ValueColorProperty, value);
        }

        public string RingChartValueLabel
        {
            get => (string)GetValue(RingChartValueLabelProperty);
            set => SetValue(RingChartValueLabelProperty, value);
        }

        public double RingChartValueLabelFontSize
        {
            get => (double)GetValue(RingChartValueLabelFontSizeProperty);
            set => SetValue(RingChartValueLabelFontSizeProperty, value);
        }

        public Color RingChartTextColor
        {
            get => (Color)GetValue(RingChartTextColorProperty);
            set => SetValue(RingChartTextColorProperty, value);
        }
    }
}

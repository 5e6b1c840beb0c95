/*
 * Gives the dashboard tile templates four bindable properties that their XAML reads to choose a
 * background and a text colour. The class only stores these values and has no layout or logic.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// What the dashboard tiles' pages choose: the item's background image, its background colour
    /// or a coloured circle behind its icon, and the text colour.
    /// </summary>
    public class DashboardItemTemplateBase : ContentView
    {
        /// <summary>
        /// The three Show flags default to false and are independent, so more than one can be true
        /// at once.
        /// </summary>
        public static readonly BindableProperty ShowBackgroundImageProperty =
            BindableProperty.Create(nameof(ShowBackgroundImage), typeof(bool), typeof(DashboardItemTemplateBase), false);

        public static readonly BindableProperty ShowBackgroundColorProperty =
            BindableProperty.Create(nameof(ShowBackgroundColor), typeof(bool), typeof(DashboardItemTemplateBase), false);

        /// <summary>
        /// The lower-case i is part of the name that nameof gives the property, so bindings must
        /// use that spelling and a rename breaks them.
        /// </summary>
        public static readonly BindableProperty ShowiconColoredCircleBackgroundProperty =
            BindableProperty.Create(nameof(ShowiconColoredCircleBackground), typeof(bool), typeof(DashboardItemTemplateBase), false);

        /// <summary>
        /// Defaults to Color.Default, not a real colour, so bindings see Default until a page sets
        /// one.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(DashboardItemTemplateBase), Color.Default);

        public bool ShowBackgroundImage
        {
            get => (bool)GetValue(ShowBackgroundImageProperty);
            set => SetValue(ShowBackgroundImageProperty, value);
        }

        public bool ShowBackgroundColor
        {
            get => (bool)GetValue(ShowBackgroundColorProperty);
            set => SetValue(ShowBackgroundColorProperty, value);
        }

        public bool ShowiconColoredCircleBackground
        {
            get => (bool)GetValue(ShowiconColoredCircleBackgroundProperty);
            set => SetValue(ShowiconColoredCircleBackgroundProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }
    }
}

/*
 * Draws a centred label from the view's own bindable properties. The constructor first links
 * background, text colour, padding, corner radius, font size and icon size to theme resources by
 * key. It then binds the inner Label's text, colour and size to Text, TextColor and FontSize, so a
 * theme switch or a value set later both reach the label.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A small rounded label; the theme's TagItem* keys give its look unless the user sets it.
    /// </summary>
    public class Tag : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(Tag), null);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Tag), Color.Default);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(Tag), 0d);

        /// <summary>
        /// FontSize and IconFontSize start at 12 until a theme resource or a value set on the view
        /// replaces them.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Tag), 12d);

        public static readonly BindableProperty IconFontSizeProperty =
            BindableProperty.Create(nameof(IconFontSize), typeof(double), typeof(Tag), 12d);

        public Tag()
        {
            // Each key is looked up in the resources and followed when the resource changes. A key
            // that is not found leaves the property at its default, for example Color.Default for
            // TextColor.
            SetDynamicResource(BackgroundColorProperty, "TagItemBackgroundColor");
            SetDynamicResource(TextColorProperty, "TagItemTextColor");
            SetDynamicResource(PaddingProperty, "TagItemPadding");
            SetDynamicResource(CornerRadiusProperty, "TagItemCornerRadius");
            SetDynamicResource(FontSizeProperty, "TagItemFontSize");
            SetDynamicResource(IconFontSizeProperty, "TagItemIconSize");

            // Centred both ways, the text stays in the middle of whatever space the tag's layout
            // gives it.
            var label = new Label { VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center };
            // The binding's source is this Tag, not the BindingContext it inherits, so a Tag
            // inside a list item still shows its own Text.
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            label.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
            Content = label;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public double IconFontSize
        {
            get => (double)GetValue(IconFontSizeProperty);
            set => SetValue(IconFontSizeProperty, value);
        }
    }
}

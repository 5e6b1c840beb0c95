/*
 * Shows Text in a small centred label and hides itself while Text is null or empty. The label's
 * text and colour are bound to the badge's own properties.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A small count shown over an item; hidden while it has no text.
    /// </summary>
    public class Badge : ContentView
    {
        /// <summary>
        /// The handler runs on each change of value, so visibility follows each new Text; for
        /// example "3" shows the badge and "" hides it.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(Badge), null,
                propertyChanged: (bindable, oldValue, newValue) => ((Badge)bindable).IsVisible = !string.IsNullOrEmpty((string)newValue));

        /// <summary>
        /// White unless a page sets another colour.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Badge), Color.White);

        public Badge()
        {
            // Starts hidden because Text defaults to null, and a property's change handler does
            // not run for its default value.
            IsVisible = false;
            var label = new Label { FontSize = 12, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            // Both bindings use the badge itself as their source, so the label ignores the
            // inherited BindingContext.
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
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
    }
}

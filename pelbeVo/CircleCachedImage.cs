/*
 * Extends the FFImageLoading CachedImage with two bindable properties, BorderColor and BorderSize.
 * They only store their values; the class itself holds no drawing code.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A round cached image with a border of BorderColor, BorderSize wide.
    /// </summary>
    public class CircleCachedImage : CachedImage
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CircleCachedImage), Color.Default);

        /// <summary>
        /// The default is 0d, a double literal, because BindableProperty.Create checks the default
        /// against typeof(double); an int 0 would make it throw.
        /// </summary>
        public static readonly BindableProperty BorderSizeProperty =
            BindableProperty.Create(nameof(BorderSize), typeof(double), typeof(CircleCachedImage), 0d);

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderSize
        {
            get => (double)GetValue(BorderSizeProperty);
            set => SetValue(BorderSizeProperty, value);
        }
    }
}

/*
 * Builds a round avatar: the constructor places a CircleCachedImage and binds its Source to the
 * avatar's Source. Setting or binding Source on the avatar therefore updates the image.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A round avatar of Source that carries its person's Status.
    /// </summary>
    public class AvatarWithStatus : ContentView
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(AvatarWithStatus), null);

        /// <summary>
        /// Status is only stored, with no change handler; the view built here draws only the image.
        /// </summary>
        public static readonly BindableProperty StatusProperty =
            BindableProperty.Create(nameof(Status), typeof(string), typeof(AvatarWithStatus), null);

        public AvatarWithStatus()
        {
            var image = new CircleCachedImage { Aspect = Aspect.AspectFill };
            // With source: this, the image follows the avatar's own property, not the inherited
            // BindingContext.
            image.SetBinding(Image.SourceProperty, new Binding(nameof(Source), source: this));
            Content = image;
        }

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public string Status
        {
            get => (string)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }
    }
}

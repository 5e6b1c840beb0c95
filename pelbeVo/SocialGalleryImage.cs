/*
 * Shows an ImageSource as a tile that fills its space and is cropped to fit, and opens a full
 * preview when tapped. The bindable Image property feeds the inner CachedImage, and the tap
 * handler reads the same property when it pushes SocialGalleryImagePreviewPage as a modal page.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A gallery tile of Image; a tap opens it in SocialGalleryImagePreviewPage.
    /// </summary>
    public class SocialGalleryImage : ContentView
    {
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(SocialGalleryImage), null);

        public SocialGalleryImage()
        {
            var image = new CachedImage { Aspect = Aspect.AspectFill };
            // The binding's source is the view itself rather than its inherited BindingContext, so
            // the inner image follows whatever is set on Image.
            image.SetBinding(Xamarin.Forms.Image.SourceProperty, new Binding(nameof(Image), source: this));
            Content = image;

            var tap = new TapGestureRecognizer();
            tap.Tapped += async (sender, e) => await Navigation.PushModalAsync(new SocialGalleryImagePreviewPage(Image));
            GestureRecognizers.Add(tap);
        }

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }
    }
}

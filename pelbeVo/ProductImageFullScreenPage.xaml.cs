/*
 * Shows a given image full screen, where a double-tap toggles between normal and double zoom and
 * the close button dismisses the page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductImageFullScreenPage : ContentPage
    {
        public ProductImageFullScreenPage(ImageSource source)
        {
            InitializeComponent();

            img.Source = source;
        }



        async void OnImagePreviewDoubleTapped(object sender, System.EventArgs args)
        {
            // The int cast truncates, so a scale of 1.5 counts as 1 and zooms to 2.
            if (((int)img.Scale) == 1)
            {
                await img.ScaleTo(2, 100, Easing.SinInOut);
            }
            else
            {
                await img.ScaleTo(1, 100, Easing.SinInOut);
            }
        }


        async void OnCloseButtonClicked(object sender, System.EventArgs args)
        {
            // Pops the top page of the modal stack.
            await Navigation.PopModalAsync();
        }
    }
}

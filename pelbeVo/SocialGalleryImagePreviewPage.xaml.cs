/*
 * Shows one image, toggling double zoom on double tap and closing by popping the modal stack.
 */
using Xamarin.Forms;

namespace pelbeVo
{
	public partial class SocialGalleryImagePreviewPage : ContentPage
	{
		public SocialGalleryImagePreviewPage(ImageSource source)
		{
			InitializeComponent();

			img.Source = source;
		}

		async void OnImagePreviewDoubleTapped(object sender, System.EventArgs args)
		{
			// Truncation treats any scale from 1 to just below 2 as unzoomed, so it zooms in.
			if ((int)img.Scale == 1)
				await img.ScaleTo(2, 100, Easing.SinInOut);
			else
				await img.ScaleTo(1, 100, Easing.SinInOut);
		}

		async void OnCloseButtonClicked(object sender, System.EventArgs args)
		{
			await Navigation.PopModalAsync();
		}
	}
}

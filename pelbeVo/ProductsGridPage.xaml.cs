/*
 * Builds a product grid page whose bindings come from a catalog view model, and hides a tapped
 * banner after animating it out.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ProductsGridPage : ContentPage
	{
		public ProductsGridPage ()
		{
			InitializeComponent ();

			// GetType().Name yields the runtime class name, so this passes
			// "ProductsGridPage.xaml".
			BindingContext = new ProductsCatalogViewModel (GetType ().Name + ".xaml");
		}

		private async void OnBannerTapped (object sender, EventArgs e)
		{
			var senderView = (VisualElement)sender;

			// Fade and shrink run together for 250 ms; hiding waits for both to finish.
			await Task.WhenAll (
				senderView.FadeTo (0, 250, Easing.CubicIn),
				senderView.ScaleTo (0, 250, Easing.CubicInOut));

			senderView.IsVisible = false;
		}
	}
}

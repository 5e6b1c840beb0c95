/*
 * A reusable card view for a related product that opens that product's detail page when tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RelatedProductCardItemTemplate : ContentView
	{
		public RelatedProductCardItemTemplate ()
		{
			InitializeComponent ();
		}

		async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
		{
			// The tapped element's binding context is the product shown on the card, so it is
			// passed to the detail page.
			ProductDetailPage productDetailPage = new ProductDetailPage((sender as BindableObject).BindingContext as FlowProductData);

			await Navigation.PushAsync(productDetailPage);
		}
	}
}

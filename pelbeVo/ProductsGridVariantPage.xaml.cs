/*
 * Gives a product grid page a view model built from its type name plus ".xaml", and fades and
 * shrinks a tapped banner before hiding it.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;

using UXDivers.Grial;

using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace pelbeVo {
	public partial class ProductsGridVariantPage : ContentPage {
		public ProductsGridVariantPage() {
			InitializeComponent();
			BindingContext = new ProductsCatalogViewModel(GetType().Name + ".xaml");
		}

		async void OnBannerTapped(object sender, EventArgs e) {
			VisualElement promo = (VisualElement)sender;

			await Task.WhenAll(
				promo.FadeTo(0, 250, Easing.CubicIn),
				promo.ScaleTo(0, 250, Easing.CubicInOut));

			// Hiding only after both animations finish frees the banner's layout space, which zero
			// scale and opacity do not.
			promo.IsVisible = false;
		}
	}
}

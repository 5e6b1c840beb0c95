/*
 * Gallery item view that, when tapped, pushes a detail page built from the tapped element's bound
 * product data onto the navigation stack.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class ProductGalleryItemTemplate : ContentView
    {
        public ProductGalleryItemTemplate()
        {
            InitializeComponent();
        }
        async void OnTapGestureRecognizerTapped(object sender, System.EventArgs args)
        {
            // The tapped element's BindingContext supplies the product, so each item opens the
            // detail page for its own data.
            var page = new ProductDetailPage((sender as VisualElement).BindingContext as FlowProductData);
            await this.Navigation.PushAsync(page);
        }
    }
}

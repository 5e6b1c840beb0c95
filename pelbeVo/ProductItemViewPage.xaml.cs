/*
 * Displays one product through a view model built from its id, and opens a tapped image full
 * screen as a modal page.
 */
using UXDivers.Grial;
using Xamanimation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductItemViewPage : ContentPage
    {
        public ProductItemViewPage()
            : this(null)
        {
        }


        public ProductItemViewPage(ProductData product)
        {
            InitializeComponent();

            // A null product, as from the parameterless constructor, passes a null id.
            this.BindingContext = new ProductItemViewViewModel(product?.Id, null);
        }

        private async void OnImageTapped(object sender, System.EventArgs e)
        {
            var newPage = new ProductImageFullScreenPage((sender as FFImageLoading.Forms.CachedImage).Source);
            // Wrapping in NavigationPage gives the modal its own navigation bar.
            await Navigation.PushModalAsync(new NavigationPage(newPage));
        }

    }
}

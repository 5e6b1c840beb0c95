/*
 * Shows a product catalog bound to a view model, and opens a detail page for whichever list item
 * is selected.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsCatalogPage : ContentPage
    {
        public ProductsCatalogPage()
        {
            InitializeComponent();
            BindingContext = new ProductsCatalogViewModel(null);
        }

        public async void OnItemSelected(Object sender, SelectedItemChangedEventArgs e)
        {
            // The `as` cast passes null to the detail page when the selected item is not a
            // ProductData.
            var detailPage = new ProductItemViewPage(((ListView)sender).SelectedItem as ProductData);
            await Navigation.PushAsync(detailPage);
        }
    }
}

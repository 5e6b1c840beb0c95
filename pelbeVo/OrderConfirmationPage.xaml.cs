/*
 * Shows an order confirmation for one product, hands the same view model on to checkout, and pops
 * back to the previous page on delete.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamanimation;
using UXDivers.Grial;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirmationPage : ContentPage
    {
        /// <summary>
        /// Chains to the main constructor with a null product.
        /// </summary>
        public OrderConfirmationPage() : this(null)
        {
  
        }
        public OrderConfirmationPage(FlowProductData product)
        {
            InitializeComponent();
            this.BindingContext = new OrderConfirmationViewModel(product);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Removes every trigger attached to the page once it leaves the screen.
            Triggers.Clear();
        }

        async void OnClicked(object sender, EventArgs e)
        {
            // The cast gives null if the binding context is no longer an
            // OrderConfirmationViewModel.
            await Navigation.PushAsync(new CheckoutPage(BindingContext as OrderConfirmationViewModel));
        }

        async void OnDelete(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}

/*
 * Displays a page defined in XAML whose close button removes it from the navigation stack,
 * returning to the previous page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmptyStatePage : ContentPage
    {
        public EmptyStatePage()
        {
            // Builds the controls declared in the page's XAML before anything uses them.
            InitializeComponent();
        }

        async void OnCloseButtonClicked(Object sender, EventArgs args)
        {
            await Navigation.PopAsync();
        }
    }
}

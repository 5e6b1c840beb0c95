/*
 * Login page whose close button's handler dismisses it from the modal navigation stack.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelbeVo
{
    [Xamarin.Forms.Xaml.XamlFilePath("Views\\Forms\\TabbedLoginPage.xaml")]
    public partial class TabbedLoginPage : ContentPage
    {
        public TabbedLoginPage()
        {
            InitializeComponent();

        }

        async void OnCloseButtonClicked(object sender, EventArgs args)
        {
            // Removes the topmost modal page, so the button closes this page only when it was
            // presented modally.
            await Navigation.PopModalAsync();
        }
    }
}

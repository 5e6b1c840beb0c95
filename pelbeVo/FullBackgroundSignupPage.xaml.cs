/*
 * Signup page built from XAML markup that closes itself by popping the modal navigation stack.
 */
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class FullBackgroundSignupPage : ContentPage
    {
        public FullBackgroundSignupPage()
        {
            InitializeComponent();
        }

        private async void OnCloseButtonClicked(object sender, System.EventArgs args)
        {
            // Pops the topmost modal page, revealing the page beneath.
            await Navigation.PopModalAsync();
        }
    }
}

/*
 * Welcome screen that loads its compiled XAML layout, pushes the image walkthrough onto the
 * navigation stack, and dismisses itself by popping the top modal page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UXDivers.Grial;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePage : ContentPage
    {
        public WelcomePage()
        {
            InitializeComponent();
        }

        public async void OnWhatsNew(object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new WalkthroughImagePage());
        }
        private async void OnClose(object sender, System.EventArgs e)
        {
            // Pops the modal stack, not the push stack that OnWhatsNew adds to.
            await Navigation.PopModalAsync();
        }
    }
}

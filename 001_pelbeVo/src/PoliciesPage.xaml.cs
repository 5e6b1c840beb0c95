using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PoliciesPage : ContentPage
    {
        public PoliciesPage()
        {
            InitializeComponent();
            var url = $"https://intranet.example/sites/portal/SitePages/{"Policies.aspx"}";
            WebView.Source = url;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Shown on every appearance; only OnNavigated hides it again.
            syncIndicator.IsRunning = true;
            syncIndicator.IsVisible = true;
        }
        public void OnNavigated(object sender, WebNavigatedEventArgs e) {
            // Hiding the spinner also hides the dimmed overlay, because the overlay's IsVisible is
            // bound to it in the XAML.
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
    }
}

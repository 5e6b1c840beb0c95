/*
 * Loads a fixed web page into the WebView and shows a busy indicator on the first appearance until
 * OnNavigated marks the page as loaded.
 */
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPolicyPage : ContentPage
    {
        /// <summary>
        /// Only OnNavigated sets this, and nothing clears it, so later appearances never show the
        /// indicator again.
        /// </summary>
        private bool pageLoaded;

        public PrivacyPolicyPage()
        {
            InitializeComponent();

            string URL = "https://intranet.example/sites/company/SitePages/Policies.aspx";
            // The string converts implicitly to a UrlWebViewSource, which starts the load.
            WebView.Source = URL;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The spinner and shade show while the page has not finished loading; OnNavigated hides them.
            if (pageLoaded)
                return;
            syncIndicator.IsRunning = true;
            syncIndicator.IsVisible = true;
        }

        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Setting the flag before hiding the indicator stops OnAppearing from showing it again
            // when the user returns to this page.
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
    }
}

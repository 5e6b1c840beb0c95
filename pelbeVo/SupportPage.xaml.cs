/*
 * Shows a support web page in a WebView with a busy indicator until a navigation completes. The
 * constructor sets the source, OnAppearing starts the indicator, and OnNavigated stops it and sets
 * a flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;

namespace pelbeVo
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class SupportPage : ContentPage
    {
        /// <summary>
        /// Once set, returning to the page never restarts the indicator, because the page is
        /// already loaded.
        /// </summary>
        private bool pageLoaded;

        public SupportPage()
        {
            InitializeComponent();
            string supportUrl = "https://intranet.example/sites/company/SitePages/Support.aspx";
            WebView.Source = supportUrl;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (pageLoaded)
                return;
            syncIndicator.IsRunning = true;
            syncIndicator.IsVisible = true;
        }

        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
    }
}

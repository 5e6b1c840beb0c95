/*
 * Shows a fixed web address in a WebView and shows a loading spinner until navigation completes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BSBIAnalyticsPage : ContentPage
    {
        /// <summary>
        /// Set when the first navigation finishes, so later appearances of the page skip showing
        /// the spinner.
        /// </summary>
        private bool pageLoaded;

        public BSBIAnalyticsPage()
        {
            InitializeComponent();

            string url = "https://bi.example/analytics";

            WebView.Source = url;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (pageLoaded)
                return;
            syncIndicator.IsVisible = true;
            syncIndicator.IsRunning = true;
        }

        /// <summary>
        /// Each new navigation shows the spinner again, even after pageLoaded is set.
        /// </summary>
        public void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            syncIndicator.IsVisible = true;
            syncIndicator.IsRunning = true;
        }
        /// <summary>
        /// Hides the spinner when any navigation ends, without checking its result.
        /// </summary>
        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            pageLoaded = true;
            syncIndicator.IsVisible = false;
            syncIndicator.IsRunning = false;
        }
    }
}

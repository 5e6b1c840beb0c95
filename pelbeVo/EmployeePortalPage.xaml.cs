/*
 * Shows a web page and a busy indicator while it loads: the indicator appears on navigation start
 * and on appearance until the first load finishes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeePortalPage : ContentPage
    {
        /// <summary>
        /// Once OnNavigated sets it, it stays true, so later appearances don't show the indicator
        /// again.
        /// </summary>
        private bool pageLoaded;

        public EmployeePortalPage()
        {
            InitializeComponent();
            var source = "https://portal.example/sites/employees";
            // The string converts implicitly to a URL web view source, which starts the first
            // load.
            WebView.Source = source;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, but only shows it until the page has loaded; only OnNavigated hides it.
            if (!pageLoaded)
            {
                syncIndicator.IsRunning = true;
                syncIndicator.IsVisible = true;
            }
        }

        public void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            syncIndicator.IsVisible = true;
            syncIndicator.IsRunning = true;
        }

        /// <summary>
        /// The result in e isn't checked, so a failed navigation also hides the indicator.
        /// </summary>
        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
    }
}

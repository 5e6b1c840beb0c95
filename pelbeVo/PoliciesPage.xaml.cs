/*
 * Shows a fixed intranet policies page in a web view, with a busy indicator that runs until the
 * first navigation finishes and stays hidden on later visits to the page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PoliciesPage : ContentPage
    {
        /// <summary>
        /// Never reset to false, so only the first load shows the indicator.
        /// </summary>
        private bool pageLoaded;
        public PoliciesPage()
        {
            InitializeComponent();
            var url = "https://intranet.example/sites/portal/SitePages/Policies.aspx";
            WebView.Source = url;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Shown until the first navigation completes; only OnNavigated hides it again.
            syncIndicator.IsRunning = !pageLoaded;
            syncIndicator.IsVisible = !pageLoaded;
        }
        /// <summary>
        /// Marks the page loaded whatever e.Result reports, so a failed load also hides the
        /// indicator.
        /// </summary>
        public void OnNavigated(object sender, WebNavigatedEventArgs e) {
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
    }
}

/*
 * Loads an intranet announcements page into a WebView and shows a busy indicator each time the
 * page appears, until OnNavigated records the first completed navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanyNewsPage : ContentPage
    {
        private bool pageLoaded;

        public CompanyNewsPage()
        {
            InitializeComponent();
            WebView.Source = "https://intranet.example/sites/news/SitePages/Announcements.aspx";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // After any completed navigation, later appearances leave the indicator hidden.
            if (pageLoaded)
                return;
            syncIndicator.IsRunning = true;
            syncIndicator.IsVisible = true;
        }

        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Set on every navigation, including failed ones.
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
    }
}

/*
 * Shows a web page in a WebView and keeps a busy indicator spinning from the page's first
 * appearance until a navigation finishes; later appearances leave it hidden.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MRPPage : ContentPage
    {
        /// <summary>
        /// Set once any navigation event arrives, whatever its result; after that, OnAppearing no
        /// longer restarts the indicator.
        /// </summary>
        private bool pageLoaded;

        public MRPPage()
        {
            InitializeComponent();

            string url = "https://mrp.company.example/maximo";

            WebView.Source = url;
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

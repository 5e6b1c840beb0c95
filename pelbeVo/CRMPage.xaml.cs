/*
 * Hosts a web login page in a web view and shows a busy indicator each time the page appears until
 * a navigation has completed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CRMPage : ContentPage
    {
        /// <summary>
        /// Stays false until the first navigation completes, after which appearing again no longer
        /// shows the indicator.
        /// </summary>
        private bool pageLoaded;

        public CRMPage()
        {
            InitializeComponent();
            string url = "https://login.salesforce.com/";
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
        /// <summary>
        /// Any completed navigation, even a failed one, hides the indicator.
        /// </summary>
        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }


    }


}

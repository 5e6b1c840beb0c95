/*
 * Shows a fixed web mail page in a WebView and keeps a busy indicator running until the first
 * navigation completes; the pageLoaded flag remembers this, so later visits to the page keep the
 * indicator hidden.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailPage : ContentPage
    {
        private bool pageLoaded;
        public MailPage()
        {
            InitializeComponent();

            WebView.Source = "https://outlook.office365.com/owa/";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            syncIndicator.IsRunning = !pageLoaded;
            syncIndicator.IsVisible = !pageLoaded;
        }

        /// <summary>
        /// Sets the flag once any navigation ends, whatever its result.
        /// </summary>
        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
    }
}

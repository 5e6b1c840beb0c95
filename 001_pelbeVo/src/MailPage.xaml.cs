using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailPage : ContentPage
    {
        public MailPage()
        {
            InitializeComponent();

            WebView.Source = "https://outlook.office365.com/owa/";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            syncIndicator.IsRunning = true;
            syncIndicator.IsVisible = true;
        }

        /// <summary>
        /// Raised by the WebView's Navigated event, wired in XAML.
        /// </summary>
        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            syncIndicator.IsRunning = false;
            // Hiding the indicator also hides the dimmed overlay grid, whose visibility is bound
            // to it.
            syncIndicator.IsVisible = false;
        }
    }
}

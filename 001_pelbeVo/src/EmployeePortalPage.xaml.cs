using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeePortalPage : ContentPage
    {
        public EmployeePortalPage()
        {
            InitializeComponent();
            var source = "https://portal.example/sites/employees";
            WebView.Source = source;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, not just the first; only OnNavigated hides it.
            syncIndicator.IsRunning = true;
            syncIndicator.IsVisible = true;
        }

        public void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            syncIndicator.IsVisible = true;
            syncIndicator.IsRunning = true;
        }

        public void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            syncIndicator.IsRunning = false;
            // Hiding the indicator also hides the dimmed shade grid, because the grid's IsVisible
            // is bound to it.
            syncIndicator.IsVisible = false;
        }
    }
}

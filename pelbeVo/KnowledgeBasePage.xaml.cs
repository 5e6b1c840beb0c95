/*
 * Shows a web page with a busy indicator while it loads, and asks for confirmation before the back
 * button leaves. The indicator shows on navigation and hides when navigation completes. Confirming
 * sets AcceptBack and runs the static BackPressed callback.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KnowledgeBasePage : ContentPage
    {
        public static Action BackPressed;
        /// <summary>
        /// Set only after the user confirms exit. Once true, later back presses get default
        /// handling.
        /// </summary>
        bool AcceptBack;

        private bool pageLoaded;

        public KnowledgeBasePage()
        {
            InitializeComponent();
            WebView.Source = "https://companyportal.example/sites/intranet/SitePages/FAQ.aspx"; 
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // After one load has finished, the indicator is not shown again on later appearances.
            if (pageLoaded)
                return;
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
            pageLoaded = true;
            syncIndicator.IsRunning = false;
            syncIndicator.IsVisible = false;
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning false hands the press to the platform. Returning true below consumes it.
            if (AcceptBack)
            {
                return false;
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () => PromptForExit());
                return true;
            }
        }

        private async void PromptForExit()
        {
            if (await DisplayAlert("pelbeVo", "Are you sure you want to exit?", "Yes", "No"))
            {
                AcceptBack = true;
                // BackPressed is invoked without a null check, so it has to be assigned before
                // this point.
                BackPressed.Invoke();
            }
        }

    }
}

#pragma warning disable CS1591
#pragma warning disable CS0105
#pragma warning disable CS0108
#pragma warning disable CS0114
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS0414
#pragma warning disable CS0649
namespace pelbeVo {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class Office365Page : global::Xamarin.Forms.ContentPage {
        
        private bool pageLoaded;

        /// <summary>
        /// The start page follows the current culture's layout direction. RightToLeft loads the
        /// second URL, and LeftToRight or any other direction loads the default one.
        /// </summary>
        public Office365Page() {
            this.InitializeComponent();
            global::System.Globalization.CultureInfo culture = global::pelbeVo.CultureSettings.CultureService.CurrentCulture;
            global::UXDivers.Grial.LayoutDirection layoutDirection = global::pelbeVo.CultureSettings.LayoutDirectionService.ReadCultureLayoutDirection(culture);
            string url = "https://www.office.com/?auth=2";
            if ((layoutDirection ==  global::UXDivers.Grial.LayoutDirection.LeftToRight)) {
                url  = "https://www.office.com/?auth=2";
            }
            if ((layoutDirection ==  global::UXDivers.Grial.LayoutDirection.RightToLeft)) {
                url  = "https://www.office.com/?omkt=ar";
            }
            this.WebView.Source = url;
        }
        
        /// <summary>
        /// Makes the same URL choice as the constructor, using the culture current at the time of
        /// the call.
        /// </summary>
        public void SwapDirection() {
            global::System.Globalization.CultureInfo culture = global::pelbeVo.CultureSettings.CultureService.CurrentCulture;
            global::UXDivers.Grial.LayoutDirection layoutDirection = global::pelbeVo.CultureSettings.LayoutDirectionService.ReadCultureLayoutDirection(culture);
            string url = "https://www.office.com/?auth=2";
            if ((layoutDirection ==  global::UXDivers.Grial.LayoutDirection.LeftToRight)) {
                url  = "https://www.office.com/?auth=2";
            }
            if ((layoutDirection ==  global::UXDivers.Grial.LayoutDirection.RightToLeft)) {
                url  = "https://www.office.com/?omkt=ar";
            }
            this.WebView.Source = url;
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            // Until the first navigation finishes, each appearing turns the spinner on, because
            // only OnNavigated turns it off.
            if (this.pageLoaded)
                return;
            this.syncIndicator.IsRunning = true;
            this.syncIndicator.IsVisible = true;
        }
        
        /// <summary>
        /// Every navigation start shows the spinner, whether or not the page has loaded before.
        /// </summary>
        public void OnNavigating(object sender, global::Xamarin.Forms.WebNavigatingEventArgs e) {
            this.syncIndicator.IsVisible = true;
            this.syncIndicator.IsRunning = true;
        }
        
        public void OnNavigated(object sender, global::Xamarin.Forms.WebNavigatedEventArgs e) {
            // Set on the first finished navigation whatever its result, and never cleared, so
            // OnAppearing stops showing the spinner from then on.
            this.pageLoaded = true;
            this.syncIndicator.IsRunning = false;
            this.syncIndicator.IsVisible = false;
        }
    }
}
#pragma warning restore CS1591
#pragma warning restore CS0105
#pragma warning restore CS0108
#pragma warning restore CS0114
#pragma warning restore CS0162
#pragma warning restore CS0219
#pragma warning restore CS0414
#pragma warning restore CS0649

/*
 * Shows a fixed web portal in a WebView, with a spinner visible from the page's first appearance
 * until its first navigation finishes.
 */
namespace pelbeVo
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	[XamlCompilationAttribute(XamlCompilationOptions.Compile)]
	public partial class ERPPage : global::Xamarin.Forms.ContentPage
	{
		private bool pageLoaded;
		public ERPPage ()
		{
			this.InitializeComponent ();
			var url = "https://erp-portal.example/";
			WebView.Source= url;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Once any navigation has finished, later appearances don't show the spinner again.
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

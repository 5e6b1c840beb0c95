/*
 * Builds the page from its XAML, then binds it to two view models.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UXDivers.Grial;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TabControlAndroidSamplePage : ContentPage
	{
		public TabControlAndroidSamplePage()
		{
			InitializeComponent();
			// XAML binding paths reach each view model through the Social or Chat property.
			BindingContext = new
			{
				Social = new SocialViewModel(null),
				Chat = new ChatMessagesListViewModel(null)
			};
		}
	}
}

/*
 * Loads the page's compiled XAML, then binds the page to a notifications view model that receives
 * the page's navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PushNotificationPage : ContentPage
	{
		public PushNotificationPage()
		{
            InitializeComponent();

            BindingContext = new NotificationsViewModel(Navigation);
		}
	}
}

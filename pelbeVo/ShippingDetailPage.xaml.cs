/*
 * Xamarin.Forms page that builds its XAML layout, then binds it to a new ShippingDetailViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShippingDetailPage : ContentPage
	{
		public ShippingDetailPage ()
		{
			InitializeComponent ();
			// Each page instance gets its own view model.
			this.BindingContext = new ShippingDetailViewModel();
		}
	}
}

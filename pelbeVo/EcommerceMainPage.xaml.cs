/*
 * Builds the page's controls from its XAML, then binds them to a fresh EcommerceMainViewModel.
 */
using Xamarin.Forms;

namespace pelbeVo
{
	public partial class EcommerceMainPage : ContentPage
	{
		public EcommerceMainPage()
		{
			InitializeComponent();
			BindingContext = new EcommerceMainViewModel();
		}
	}
}

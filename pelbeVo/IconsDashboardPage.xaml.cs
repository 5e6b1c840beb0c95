/*
 * Loads the compiled XAML markup, then binds the page to a navigation view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IconsDashboardPage : ContentPage
	{
		public IconsDashboardPage()
		{
			InitializeComponent();
			// Passes "IconsDashboardPage.xaml", built from the runtime type name.
			BindingContext = new NavigationViewModel(GetType().Name + ".xaml");
		}
	}
}

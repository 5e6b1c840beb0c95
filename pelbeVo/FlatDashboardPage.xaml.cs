/*
 * Loads the compiled XAML markup, then binds the page to a navigation view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FlatDashboardPage : ContentPage
	{
		public FlatDashboardPage()
		{
			InitializeComponent();
			// Passes "FlatDashboardPage.xaml", built from the runtime type name.
			BindingContext = new NavigationViewModel(GetType().Name + ".xaml");
		}
	}
}

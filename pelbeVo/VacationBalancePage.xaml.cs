/*
 * Loads the page's compiled XAML layout, then binds it to a new VacationBalanceViewModel created
 * for each page instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VacationBalancePage : ContentPage
	{
		public VacationBalancePage()
		{
			InitializeComponent ();
			BindingContext = new VacationBalanceViewModel();
		}
	}
}

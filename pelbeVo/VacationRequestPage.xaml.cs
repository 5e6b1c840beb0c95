/*
 * Shows the vacation request form, bound to a view model that starts empty or from a rejected
 * vacation, and copies a static replacement employee into that view model whenever the page
 * appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VacationRequestPage : ContentPage
	{
		VacationRequestViewModel vm;
		public VacationRequestPage()
		{
			InitializeComponent();
			BindingContext = vm = new VacationRequestViewModel(Navigation);
		}

		public VacationRequestPage(VacationModel rejectedVacation)
		{
			InitializeComponent();
			BindingContext = vm = new VacationRequestViewModel(Navigation, rejectedVacation);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// This runs on every appearance, including returns from other pages, so the static
			// field's current value replaces the view model's.
			vm.ReplacementEmployee = ReplacementEmployeePage.replacementEmployee;
		}

		private void Entry_Focused(object sender, FocusEventArgs e)
		{
			vm.GoToReplacmentCommand.Execute(null);
		}
	}
}

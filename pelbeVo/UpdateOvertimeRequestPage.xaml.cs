/*
 * Shows a Xamarin.Forms page for updating an overtime request, bound to a view model built from
 * the given request.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UpdateOvertimeRequestPage : ContentPage
	{
		private UpdateRequestViewModel vm;


		public UpdateOvertimeRequestPage( MyRequestModel requestModel,bool IsWaiting)
		{
			InitializeComponent();
			// The page's Navigation goes to the view model; the third argument is always false,
			// while IsWaiting passes through unchanged.
			BindingContext = vm = new UpdateRequestViewModel(Navigation, requestModel,false,IsWaiting);
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}

/*
 * Displays a compiled XAML page for one request, binding it to a view model built from that
 * request, the page's navigation and a waiting flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdatePermissionRequestPage : ContentPage
    {
        UpdateRequestViewModel vm;
        public UpdatePermissionRequestPage(MyRequestModel requestModel, bool IsWaiting)
        {
            InitializeComponent();

            // The third view model argument is fixed at false here, while the caller's IsWaiting
            // value passes through unchanged.
            BindingContext = vm = new UpdateRequestViewModel(Navigation, requestModel, false, IsWaiting);
        }
		protected override void OnAppearing()
		{
            base.OnAppearing();
		}
	}
}

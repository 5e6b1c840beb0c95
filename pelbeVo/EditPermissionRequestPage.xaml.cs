/*
 * Shows a request for editing: each time the page appears it builds a new view model from the
 * constructor's request, binds it, then runs its command to load the request's details.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditPermissionRequestPage : ContentPage
    {
        private EditRequestViewModel vm;
        private MyRequestModel request;

        public EditPermissionRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();
            request = requestModel;
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A new view model replaces the previous one on every appearance, so the load below
            // runs again each time.
            BindingContext = vm = new EditRequestViewModel(Navigation, request, false);
            vm.OnGetRequestDetailsCommand.Execute(null);
        }
    }
}

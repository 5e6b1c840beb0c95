/*
 * A Xamarin.Forms page that holds the request it was given and, each time it appears, binds a new
 * view model built from that request and asks it to load details.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditOvertimeRequestPage : ContentPage
    {
        EditRequestViewModel vm;
        MyRequestModel request;

        public EditOvertimeRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();
            // Kept so OnAppearing can build the view model later.
            request = requestModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Recreated on every appearance, so returning to the page discards earlier view-model
            // state and reloads.
            BindingContext = vm = new EditRequestViewModel(Navigation, request, false);
            vm.OnGetRequestDetailsCommand.Execute(null);
        }
    }
}

/*
 * Shows a mission request for editing: the page keeps the request it is given and, whenever it
 * appears, binds a new view model over it and runs that model's command to load the request's
 * details.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditMissionRequestPage : ContentPage
    {
        EditRequestViewModel vm;
        MyRequestModel request;
        public EditMissionRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();
            request = requestModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A new view model is built on every appearance, so returning to the page replaces the
            // earlier binding context instead of reusing it.
            BindingContext = vm = new EditRequestViewModel(Navigation, request, true);
            vm.OnGetRequestDetailsCommand.Execute(null);
        }
    }
}

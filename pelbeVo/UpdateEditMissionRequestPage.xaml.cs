/*
 * Xamarin.Forms page whose constructor binds a view model built from the given request, and which
 * runs that view model's details command each time it appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateEditMissionRequestPage : ContentPage
    {
        private UpdateEditMissionRequestViewModel vm;

        public UpdateEditMissionRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();

            BindingContext = vm = new UpdateEditMissionRequestViewModel(Navigation, requestModel);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, including a return from a pushed page, so the details
            // reload each time.
            vm.OnGetRequestDetailsCommand.Execute(null);
        }
    }
}

/*
 * Shows a request kept from the constructor; each time the page appears, it binds a new view model
 * and runs that view model's details command.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditVacationRequestPage : ContentPage
    {
        EditRequestViewModel vm;
        MyRequestModel request;

        public EditVacationRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();
            request = requestModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
          
            // Each appearance replaces the previous view model with a fresh one.
            BindingContext = vm = new EditRequestViewModel(Navigation,request, true);
            vm.OnGetRequestDetailsCommand.Execute(null);
        }
    }
}

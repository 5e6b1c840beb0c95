/*
 * Page that shows an existing request, bound to an UpdateRequestViewModel built from the given
 * request model and waiting flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateMissionRequestPage : ContentPage
    {
        UpdateRequestViewModel vm;
        public UpdateMissionRequestPage(MyRequestModel requestModel,bool IsWaiting)
        {
            InitializeComponent();
            // The page's Navigation is handed to the view model; the third argument is always true
            // here, while IsWaiting comes from the caller.
            BindingContext = vm= new UpdateRequestViewModel(Navigation, requestModel,true, IsWaiting);
           
           
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}

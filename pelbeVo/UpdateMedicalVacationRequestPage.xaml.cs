/*
 * Builds the page from its XAML, then binds it to a view model made from the page's navigation and
 * the given request.
 */
using Lottie.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateMedicalVacationRequestPage : ContentPage
    {

        UpdateMedicalVacationRequestViewModel vm;
        public UpdateMedicalVacationRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();
            // The view model is also kept in a field so page code can reach it.
            BindingContext = vm = new UpdateMedicalVacationRequestViewModel(Navigation, requestModel);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}

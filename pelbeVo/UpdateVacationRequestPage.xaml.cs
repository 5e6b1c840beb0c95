/*
 * Builds a page for updating an existing request, whose view model receives the request, the
 * page's navigation and the waiting flag.
 */
namespace pelbeVo
{
    using Xamanimation;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateVacationRequestPage : ContentPage
    {
        public UpdateVacationRequestPage(MyRequestModel requestModel, bool IsWaiting)
        {
            InitializeComponent();
            // One view model instance is both stored in vm and set as BindingContext, so bindings
            // share its state.
            BindingContext = this.vm = new UpdateRequestViewModel(Navigation, requestModel, true, IsWaiting);
        }

        UpdateRequestViewModel vm;
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}

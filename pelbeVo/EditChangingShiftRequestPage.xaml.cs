/*
 * Builds the page from its compiled XAML, then binds it to a view model given this page's
 * navigation and the passed request model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamanimation;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditChangingShiftRequestPage : ContentPage
    {
        public EditChangingShiftRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();

            // Comes after InitializeComponent, so the XAML-created controls exist when this
            // context reaches them.
            BindingContext = new EditChangingShiftViewModel(Navigation, requestModel);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}

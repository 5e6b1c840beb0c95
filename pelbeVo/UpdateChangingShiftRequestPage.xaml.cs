/*
 * Xamarin.Forms page that shows a request for editing, binding its XAML to a view model built from
 * the passed request.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateChangingShiftRequestPage : ContentPage
    {
        UpdateChangingRequestViewModel vm;
        public UpdateChangingShiftRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();
            // The same view model goes to the field and the BindingContext, and it gets this
            // page's Navigation for page changes.
            BindingContext =vm= new UpdateChangingRequestViewModel(Navigation,requestModel,true);
           
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

       
    }
}

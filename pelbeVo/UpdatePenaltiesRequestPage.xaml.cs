/*
 * Xamarin.Forms page whose XAML binds to a view model built from this page's Navigation, the given
 * request and a true flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdatePenaltiesRequestPage : ContentPage
    {
        UpdatePenaltiesRequestViewModel vm;
        public UpdatePenaltiesRequestPage(MyRequestModel requestModel)
        {
            InitializeComponent();
            // The same view model instance is kept in vm and used as the binding context.
            BindingContext = vm = new UpdatePenaltiesRequestViewModel(Navigation, requestModel,true);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}

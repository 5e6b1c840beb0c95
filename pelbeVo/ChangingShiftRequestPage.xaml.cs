/*
 * Builds the XAML layout, then binds it to a view model that gets this page's Navigation and, from
 * the second constructor, an existing request model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangingShiftRequestPage : ContentPage
    {
        public ChangingShiftRequestPage()
        {
            InitializeComponent();
            this.BindingContext = new ChangingShiftRequestViewModel(Navigation);
        }


        public ChangingShiftRequestPage(MyRequestModel changingShift)
        {
            InitializeComponent();
            // The only difference from the parameterless constructor is that the given request
            // reaches the view model.
            this.BindingContext = new ChangingShiftRequestViewModel(Navigation, changingShift);
        }

    }
}

/*
 * Builds the overtime request screen from its compiled XAML layout, then binds it to an
 * OverTimeRequestViewModel that gets the page's Navigation and, optionally, an existing request.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.TizenSpecific;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OvertimeRequestPage : ContentPage
    {
        public OvertimeRequestPage()
        {
            // The layout is built first so that its elements exist when the binding context set
            // below flows down to them.
            InitializeComponent();

            BindingContext = new OverTimeRequestViewModel(Navigation);
        }

        public OvertimeRequestPage(OvertimePermissionRequestModel OPRequest)
        {
            InitializeComponent();
            BindingContext = new OverTimeRequestViewModel(Navigation, OPRequest);
        }
    }
}

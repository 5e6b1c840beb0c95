/*
 * Builds a Xamarin.Forms page from its compiled XAML and binds it to a PermissionRequestViewModel,
 * which can be created with or without an existing overtime permission request.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PermissionRequestPage : ContentPage
    {
        public PermissionRequestPage()
        {
            InitializeComponent();
            this.BindingContext = new PermissionRequestViewModel(Navigation);
        }

        /// <summary>
        /// Takes an existing request and passes it to the view model along with this page's
        /// Navigation.
        /// </summary>
        public PermissionRequestPage(OvertimePermissionRequestModel OPRequest)
        {
            InitializeComponent();
            this.BindingContext = new PermissionRequestViewModel(Navigation , OPRequest);
        }
    }
}

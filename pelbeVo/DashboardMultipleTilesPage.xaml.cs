/*
 * Builds a page from its compiled XAML markup and binds it to a newly created
 * DashboardMultipleTilesViewModel.
 */
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardMultipleTilesPage : ContentPage
    {
        public DashboardMultipleTilesPage()
        {
            InitializeComponent();

            // Each page instance gets its own view model, which the XAML bindings then read from.
            BindingContext = new DashboardMultipleTilesViewModel();
        }
    }
}

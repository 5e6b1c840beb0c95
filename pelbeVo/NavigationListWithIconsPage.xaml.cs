/*
 * Loads the compiled XAML, then binds a NavigationViewModel built from the page's name.
 */
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationListWithIconsPage : ContentPage
    {
        public NavigationListWithIconsPage()
        {
            InitializeComponent();
            // Passes "NavigationListWithIconsPage.xaml", taken from the runtime type's name.
            BindingContext = new NavigationViewModel(GetType().Name + ".xaml");
        }
    }
}

/*
 * Builds a Xamarin.Forms page from its XAML layout and binds it to a navigation view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace pelbeVo
{
    public partial class ImagesDashboardPage : ContentPage
    {
        public ImagesDashboardPage()
        {
            InitializeComponent();
            // Uses the runtime type name, so this passes "ImagesDashboardPage.xaml", and a
            // subclass would pass its own name.
            BindingContext = new NavigationViewModel(GetType().Name + ".xaml");
        }
    }
}

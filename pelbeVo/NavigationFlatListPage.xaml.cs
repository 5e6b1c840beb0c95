/*
 * Loads the compiled XAML layout, then sets a NavigationViewModel as the page's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationFlatListPage : ContentPage
    { 
        public NavigationFlatListPage()
        {
            InitializeComponent();

            // Here the argument is "NavigationFlatListPage.xaml".
            BindingContext = new NavigationViewModel(GetType().Name + ".xaml");
        }
    }
}

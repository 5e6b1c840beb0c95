/*
 * Loads the compiled XAML layout, then binds a NavigationViewModel to the page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationCardsListPage : ContentPage
    {
        public NavigationCardsListPage()
        {
            InitializeComponent();

            // Passes "NavigationCardsListPage.xaml", which is the runtime type name plus the
            // extension.
            BindingContext = new NavigationViewModel(GetType().Name + ".xaml");
        }

    }
}

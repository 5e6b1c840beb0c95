/*
 * Builds a page and binds it to a view model keyed by its own type name.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class NavigationCardsDescriptionListPage : ContentPage
    {
        public NavigationCardsDescriptionListPage()
        {
            InitializeComponent();

            // The argument becomes "NavigationCardsDescriptionListPage.xaml", or a subclass's
            // runtime name plus ".xaml".
            BindingContext = new NavigationViewModel(this.GetType().Name + ".xaml");
        }
    }
}

/*
 * Builds the page from its XAML, then binds it to a fresh view model.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class DashboardCardsPage : ContentPage
    {
        public DashboardCardsPage()
        {
            InitializeComponent();

            // Each page instance gets its own view model.
            BindingContext = new DashboardCardsViewModel();
        }
    }
}

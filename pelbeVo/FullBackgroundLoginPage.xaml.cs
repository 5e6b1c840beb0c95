/*
 * Builds the page from its XAML and closes it from the modal stack when its close handler runs.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class FullBackgroundLoginPage : ContentPage
    {
        public FullBackgroundLoginPage()
        {
            InitializeComponent();
        }

        async void OnCloseButtonClicked(object sender, System.EventArgs args)
        {
            // Pops the topmost modal page, so this only closes this page if it was pushed modally.
            await Navigation.PopModalAsync();
        }
    }
}

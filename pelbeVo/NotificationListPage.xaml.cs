/*
 * Shows a Xamarin.Forms page whose compiled XAML bindings resolve against a notifications view
 * model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationListPage : ContentPage
    {
        public NotificationListPage()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so no state is shared between pages.
            BindingContext = new NotificationsViewModel();
        }
    }
}

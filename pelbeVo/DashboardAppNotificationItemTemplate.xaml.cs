using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A dashboard tile for an app's notifications: its icon, its count in a badge and its name.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardAppNotificationItemTemplate : ContentView
    {
        public DashboardAppNotificationItemTemplate()
        {
            InitializeComponent();
        }
    }
}

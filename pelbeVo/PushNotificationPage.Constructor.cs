/*
 * Creates a Xamarin.Forms content page whose controls are built from its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PushNotificationPage : ContentPage
    {
        public PushNotificationPage()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a Xamarin.Forms page whose content the paired XAML defines.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class WelcomeStarterPage : ContentPage
    {
        public WelcomeStarterPage()
        {
            // Builds the XAML-declared controls; run before touching them.
            InitializeComponent();
        }
    }
}

/*
 * A Xamarin.Forms page whose constructor only builds the layout declared in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UXDivers.Grial;

namespace pelbeVo
{
    public partial class ResponsiveHelpersPage : ContentPage
    {
        public ResponsiveHelpersPage()
        {
            InitializeComponent();
        }
    }
}

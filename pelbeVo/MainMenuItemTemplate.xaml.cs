/*
 * A Xamarin.Forms content view whose layout is defined in its compiled XAML part.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using UXDivers.Grial;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuItemTemplate : ContentView
    {
        public MainMenuItemTemplate()
        {
            // Builds the XAML-declared children; skipping it leaves the view empty.
            InitializeComponent();
        }
    }
}

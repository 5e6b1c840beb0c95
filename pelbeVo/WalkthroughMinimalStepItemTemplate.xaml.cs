/*
 * Code-behind for a walkthrough step view whose XAML is compiled at build time; it adds no
 * behavior to its base template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughMinimalStepItemTemplate : WalkthroughBaseStepItemTemplate
    {
        public WalkthroughMinimalStepItemTemplate()
        {
            // Builds the child views declared in the paired XAML; without this call the template
            // shows nothing.
            InitializeComponent();
        }
    }
}

/*
 * Loads the page's compiled XAML, then binds it to a view model that receives the page's Close and
 * MoveNext.
 */
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughVariantPage : WalkthroughBasePage
    {
        public WalkthroughVariantPage()
        {
            InitializeComponent();

            // Close and MoveNext go in as delegates, so the view model calls back into this page.
            BindingContext = new WalkthroughViewModel(Close, MoveNext);
        }
    }
}

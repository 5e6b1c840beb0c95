/*
 * Loads compiled XAML, then binds a view model that calls back into this page's Close and
 * MoveNext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughImagePage : WalkthroughBasePage
    {
        public WalkthroughImagePage()
        {
            InitializeComponent();

            BindingContext = new WalkthroughViewModel(Close, MoveNext);
        }
    }
}

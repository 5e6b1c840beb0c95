/*
 * Builds the walkthrough page from its compiled XAML, then binds it to a view model that is given
 * the page's Close and MoveNext methods.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughMinimalPage : WalkthroughBasePage
    {
        public WalkthroughMinimalPage()
        {
            InitializeComponent();      

            BindingContext = new WalkthroughViewModel(Close, MoveNext);
        }
    }
}

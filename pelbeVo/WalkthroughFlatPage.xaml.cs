/*
 * Loads the page's compiled XAML layout, then binds it to a view model that receives the page's
 * Close and MoveNext methods as callbacks.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughFlatPage : WalkthroughBasePage
    {
        public WalkthroughFlatPage()
        {
            InitializeComponent();
            this.BindingContext = new WalkthroughViewModel(Close, MoveNext);
        }
    }
}

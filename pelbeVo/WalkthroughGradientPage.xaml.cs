/*
 * Loads the page's compiled XAML layout, then binds a walkthrough view model whose two callbacks
 * call this page's Close and MoveNext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughGradientPage : WalkthroughBasePage
    {
        public WalkthroughGradientPage()
        {
            InitializeComponent();

            // The lambdas defer both calls, so Close and MoveNext run only when the view model
            // invokes them, never during construction.
            BindingContext = new WalkthroughViewModel(
                () => Close(),
                () => MoveNext()
            );
        }
    }
}

/*
 * Loads this walkthrough page's compiled XAML, then binds it to a view model given the page's
 * Close and MoveNext actions.
 */
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WalkthroughIllustrationPage : WalkthroughBasePage
	{
		public WalkthroughIllustrationPage ()
		{
			InitializeComponent ();

            BindingContext = new WalkthroughViewModel (Close, MoveNext);
		}
	}
        }

/*
 * Walkthrough page that loads its compiled XAML, then binds it to a view model that receives Close
 * and MoveNext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamanimation;

namespace pelbeVo
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class WalkthroughPage : WalkthroughBasePage
  {
    #region Constructors

    public WalkthroughPage()
    {
      InitializeComponent();
      // Passing these as callbacks lets the view model drive the page without holding a reference
      // to it.
      this.BindingContext = new WalkthroughViewModel(Close, MoveNext);

    }

    #endregion
  }
}

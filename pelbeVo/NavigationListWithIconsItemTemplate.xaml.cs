/*
 * Xamarin.Forms view code-behind whose constructor only builds its XAML-declared layout.
 */
using Xamarin.Forms;

namespace pelbeVo
{
  public partial class NavigationListWithIconsItemTemplate : ContentView
  {
    public NavigationListWithIconsItemTemplate()
    {
      InitializeComponent();
    }
  }
}

/*
 * Code-behind for a Xamarin.Forms view built from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationListWithImagesItemTemplate : ContentView
	{
		public NavigationListWithImagesItemTemplate()
		{
			// Builds the XAML-declared children; without this call the view stays empty.
			InitializeComponent();
		}
	}
}

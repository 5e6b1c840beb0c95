/*
 * Code-behind for a XAML-compiled content view that only loads its markup.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VerticalContactsItemTemplate : ContentView
	{
		public VerticalContactsItemTemplate()
		{
			// Creates the children declared in XAML; without it the view stays empty.
			InitializeComponent();

		}
	}
}

/*
 * Code-behind for a Xamarin.Forms ContentView whose content comes from XAML.
 */
using Xamarin.Forms;

namespace pelbeVo
{
	public partial class NavigationListItemTemplate : ContentView
	{
		public NavigationListItemTemplate()
		{
			// Loads the XAML-declared elements, which don't exist before this call.
			InitializeComponent();
		}
	}
}

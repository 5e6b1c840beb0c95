/*
 * Resource dictionary whose entries come from its XAML markup, compiled at build time and loaded
 * on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using UXDivers.Grial;

namespace pelbeVo
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class SimpleTabResources : ResourceDictionary
	{
		public SimpleTabResources()
		{
			// Populates this dictionary from the XAML, so its resources exist only after this
			// call.
			InitializeComponent ();
		}
	}
}

/*
 * Code-behind for a XAML-defined content view, whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductGroupItemTemplate : ContentView
	{
		public ProductGroupItemTemplate ()
		{
			// Builds the XAML-declared children, so named elements exist only after this call.
			InitializeComponent ();
		}
	}
}

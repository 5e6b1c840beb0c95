/*
 * A Xamarin.Forms content view that sets up its contents when constructed.
 */
using Xamarin.Forms;

namespace pelbeVo {
	public partial class BrandBlock : global::Xamarin.Forms.ContentView {
		
		public BrandBlock () 
		{
			// Builds the view's declared elements; code added to this constructor should follow
			// it.
			InitializeComponent ();
		}
	}
}

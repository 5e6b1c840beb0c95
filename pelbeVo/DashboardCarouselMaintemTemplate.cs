/*
 * A Xamarin.Forms content view whose layout is defined in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace pelbeVo
{
	public partial class DashboardCarouselMaintemTemplate : ContentView {

		public DashboardCarouselMaintemTemplate () {
			// Loads the XAML layout; named child elements are usable only afterward.
			InitializeComponent ();
		}
	}
}

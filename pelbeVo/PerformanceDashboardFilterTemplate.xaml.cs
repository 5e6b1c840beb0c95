/*
 * A Xamarin.Forms view whose layout comes from its paired XAML.
 */
using Xamarin.Forms;

namespace pelbeVo
{
	public partial class PerformanceDashboardFilterTemplate : ContentView
	{
		public PerformanceDashboardFilterTemplate()
		{
			// Loads the XAML children, so it must run before they are used.
			InitializeComponent();
		}
	}
}

/*
 * Xamarin.Forms content view whose layout comes from paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	public partial class ArticleFeedItemTemplate : ContentView
	{
		public ArticleFeedItemTemplate ()
		{
			// Builds the XAML-declared children; without it the view stays empty.
			InitializeComponent ();
		}
	}
}

/*
 * Reusable Xamarin.Forms view whose layout comes from its build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ArticleVariantItemTemplate : ContentView
	{
		public ArticleVariantItemTemplate()
		{
			// Builds the children declared in XAML; without it the view stays empty.
			InitializeComponent();
		}
	}
}

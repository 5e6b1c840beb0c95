/*
 * Builds a progress bar, centred vertically and filling its width, whose Progress follows the
 * binding context's Progress value, and hands it to the page as an untyped object.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace pelbeVo
{
    public partial class ShippingDetailPage : ContentPage
    {
		private object LoadProgressCellTemplate() => new ProgressCellTemplateLoader().LoadDataTemplate();

		private sealed class ProgressCellTemplateLoader
		{
			internal object LoadDataTemplate()
			{
				var root = new ProgressBar();
				// Each call creates a new bar with its own fresh name scope.
				NameScope.SetNameScope(root, new NameScope());
				root.SetBinding(ProgressBar.ProgressProperty, new Binding("Progress"));
				root.VerticalOptions = LayoutOptions.Center;
				root.HorizontalOptions = LayoutOptions.Fill;
				return root;
			}
		}
    }
}

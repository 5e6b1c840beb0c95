/*
 * Code-behind for a reusable view whose layout is compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TaskBrowserCardItemTemplate : ContentView
	{
		public TaskBrowserCardItemTemplate()
		{
			// Builds the XAML content; named elements stay null until then.
			InitializeComponent();
		}
	}
}

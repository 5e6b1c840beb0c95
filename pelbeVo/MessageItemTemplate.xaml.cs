/*
 * Code-behind for a Xamarin.Forms content view whose layout is compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessageItemTemplate : ContentView
	{
		public MessageItemTemplate()
		{
			// Builds the child elements declared in the XAML.
			InitializeComponent();
		}
	}
}

/*
 * A Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GenericAboutPage : ContentPage
	{
		public GenericAboutPage ()
		{
			// Builds the XAML content; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}

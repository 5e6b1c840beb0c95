/*
 * Defines a Xamarin.Forms page that adds no behavior beyond loading its layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	public partial class CustomSettingsPage : ContentPage
	{
		public CustomSettingsPage ()
		{
			// Loads the XAML-generated layout and named controls into this page.
			InitializeComponent ();
		}
	}
}

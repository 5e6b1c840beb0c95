/*
 * A XAML-compiled walkthrough step view whose code only loads its markup on top of the base step
 * template.
 */
using Refit;
using Com.OneSignal;
using Xamarin.Forms;
using Newtonsoft.Json;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Lottie.Forms;


namespace pelbeVo
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class WalkthroughVariantStepItemTemplate : WalkthroughBaseStepItemTemplate
	{
		public WalkthroughVariantStepItemTemplate ()
		{
			// Builds the elements declared in the paired XAML, so they exist before anything uses
			// them.
			InitializeComponent ();
		}
	}
}

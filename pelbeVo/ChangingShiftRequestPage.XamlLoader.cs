/*
 * Loads this page's layout from its XAML at runtime, then fills the sync grid and activity
 * indicator fields by looking them up by name.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo {
    public partial class ChangingShiftRequestPage : ContentPage {
		private void __InitComponentRuntime ()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (global::pelbeVo.ChangingShiftRequestPage));
			// These lookups must come after LoadFromXaml, since the named elements exist only once
			// the XAML is loaded.
			syncIndicatorGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid> (this, "syncIndicatorGrid");
			syncIndicator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ActivityIndicator> (this, "syncIndicator");
		}
    }
}

/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in XAML.
 */
namespace pelbeVo
{
	public partial class OrganizationFormPage : global::Xamarin.Forms.ContentPage
	{
		/// <summary>
		/// Builds the XAML-declared controls; without this call the page shows nothing.
		/// </summary>
		public OrganizationFormPage() => InitializeComponent();
	}
}

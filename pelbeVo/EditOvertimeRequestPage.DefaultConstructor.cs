/*
 * Parameterless constructor that builds the page from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using UXDivers.Grial;

namespace pelbeVo
{
	public partial class EditOvertimeRequestPage : ContentPage
	{
		public EditOvertimeRequestPage ()
		{
			// Named controls from the XAML stay null until this call.
			InitializeComponent ();
		}
	}
}

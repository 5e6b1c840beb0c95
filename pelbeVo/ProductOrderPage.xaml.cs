/*
 * Xamarin.Forms page whose contents come from its XAML markup.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo{
	public partial class ProductOrderPage : ContentPage{
		public ProductOrderPage ()
		{
			// Builds the XAML-declared controls; use them only after this call.
			InitializeComponent ();
		}
	}
}

/*
 * Resource dictionary whose constructor fills it from its paired XAML via InitializeComponent.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
namespace pelbeVo
{
	public partial class LTRTheme : ResourceDictionary
	{
		public LTRTheme () => InitializeComponent ();
	}
}

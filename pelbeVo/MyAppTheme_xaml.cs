/*
 * Resource dictionary filled from its paired XAML when the constructor calls InitializeComponent.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
namespace pelbeVo
{
	public partial class MyAppTheme : ResourceDictionary
	{
		public MyAppTheme () => InitializeComponent ();
	}
}

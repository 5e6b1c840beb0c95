/*
 * Resource dictionary that loads its entries from paired XAML through InitializeComponent on
 * construction.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
namespace pelbeVo
{
	public partial class RTLTheme : ResourceDictionary
	{
		public RTLTheme () => InitializeComponent ();
	}
}

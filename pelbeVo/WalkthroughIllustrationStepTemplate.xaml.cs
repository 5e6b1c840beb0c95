/*
 * Partial class extending WalkthroughBaseStepItemTemplate; its constructor only loads its
 * XAML-declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using UXDivers.Grial;

namespace pelbeVo
{
	public partial class WalkthroughIllustrationStepTemplate : WalkthroughBaseStepItemTemplate
	{
		public WalkthroughIllustrationStepTemplate ()
		{
			// Builds the controls declared in the paired XAML markup.
			InitializeComponent ();
		}
	}
}

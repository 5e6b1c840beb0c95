/*
 * Resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	public partial class BlackboardTheme : ResourceDictionary
	{
		public BlackboardTheme()
		{
			// Loads the XAML-defined resources into this dictionary.
			InitializeComponent();
		}
	}
}

/*
 * Code-behind for a build-time compiled XAML resource dictionary; constructing it loads the
 * resources defined in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IOSTabResources : ResourceDictionary
	{
        public IOSTabResources ()
		{
			InitializeComponent ();
		}
	}
}

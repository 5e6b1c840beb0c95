/*
 * Code-behind for a compiled XAML resource dictionary, whose constructor loads the entries
 * declared in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomTabResources : ResourceDictionary
    {
        public CustomTabResources()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind that builds a resource dictionary from its paired XAML markup.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class SegmentedTabResources : ResourceDictionary
    {
        public SegmentedTabResources()
        {
            // Without this call, the XAML-declared resources are never added.
            InitializeComponent();
        }
    }
}

/*
 * A resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using UXDivers.Grial;

namespace pelbeVo
{
    public partial class DotTabResources : ResourceDictionary
    {
        public DotTabResources()
        {
            // Fills this dictionary from the XAML; without it, the dictionary stays empty.
            InitializeComponent ();
        }
    }
}

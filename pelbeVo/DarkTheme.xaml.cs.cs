/*
 * Xamarin.Forms resource dictionary whose entries are loaded from its paired XAML.
 */
using Xamarin.Forms;

namespace pelbeVo
{ 
    public partial class DarkTheme : ResourceDictionary
    {
        public DarkTheme()
        {
            // Without this call, the dictionary stays empty.
            InitializeComponent();
        }
    }
}

/*
 * Loads a resource dictionary whose resources come from its paired XAML, compiled at build time.
 */
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightTheme : ResourceDictionary
    {
        public LightTheme()
        {
            // Fills this dictionary from the XAML; without this call it would stay empty.
            InitializeComponent();

        }
    }
}

/*
 * Tabbed page whose tabs are declared in XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabPage : TabbedPage
    {
        public TabPage()
        {
            // Builds the XAML-declared tabs; without it the page has none.
            InitializeComponent();
        }
    }
}

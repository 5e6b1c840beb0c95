/*
 * Code-behind for a Xamarin.Forms view whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticlesBrowserHeaderItemTemplate : ContentView
    {
        public ArticlesBrowserHeaderItemTemplate()
        {
            // Builds the XAML-declared content; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}

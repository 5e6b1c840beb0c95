/*
 * Code-behind for a Xamarin.Forms ContentView whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullHeaderArticleCardItemTemplate : ContentView
    {
        public FullHeaderArticleCardItemTemplate()
        {
            // Builds the XAML-defined content, so named elements are null until this runs.
            InitializeComponent();
        }
    }
}

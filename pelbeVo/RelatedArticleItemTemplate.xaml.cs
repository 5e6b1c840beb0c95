/*
 * Code-behind for a ContentView whose XAML is compiled at build time and loaded in the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RelatedArticleItemTemplate : ContentView
    {
        public RelatedArticleItemTemplate()
        {
            // Builds the view tree from the XAML, so it must run before named elements are used.
            InitializeComponent();
        }
    }
}

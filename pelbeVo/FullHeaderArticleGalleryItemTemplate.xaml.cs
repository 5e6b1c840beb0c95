/*
 * Code-behind for a XAML-compiled view; construction only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullHeaderArticleGalleryItemTemplate : ContentView
    {
        public FullHeaderArticleGalleryItemTemplate()
        {
            // Without this call, none of the XAML-declared content appears.
            InitializeComponent();
        }
    }
}

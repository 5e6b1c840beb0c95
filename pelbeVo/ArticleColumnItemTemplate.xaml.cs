/*
 * Code-behind for a Xamarin.Forms view whose content is built from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleColumnItemTemplate : ContentView
    {
        public ArticleColumnItemTemplate()
        {
            // Builds the XAML-declared children; nothing named there exists before this call.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a reusable Xamarin.Forms content view whose layout is defined and compiled from
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleItemTemplate : ContentView
    {
        public ArticleItemTemplate()
        {
            // Builds the XAML-defined child elements; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}

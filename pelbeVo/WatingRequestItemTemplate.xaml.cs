/*
 * Code-behind for a compiled XAML content view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WatingRequestItemTemplate : ContentView
    {
        public WatingRequestItemTemplate()
        {
            InitializeComponent();
        }
    }
}

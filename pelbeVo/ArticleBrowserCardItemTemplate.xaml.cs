/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class ArticleBrowserCardItemTemplate : ContentView
    {
        public ArticleBrowserCardItemTemplate()
        {
            // Loads the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}

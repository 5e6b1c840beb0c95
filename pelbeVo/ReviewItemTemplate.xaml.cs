/*
 * A Xamarin.Forms content view whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewItemTemplate : ContentView
    {
        public ReviewItemTemplate()
        {
            // Builds the XAML-defined children, so named elements are null until this runs.
            InitializeComponent();
        }
    }
}

/*
 * Content view with no code-behind logic; its constructor only loads the compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoviesSectionTemplate : ContentView
    {
        public MoviesSectionTemplate()
        {
            InitializeComponent();
        }

    }
}

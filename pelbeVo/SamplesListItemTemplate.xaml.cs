/*
 * Code-behind for a Xamarin.Forms content view whose layout is declared in XAML.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class SamplesListItemTemplate : ContentView
    {
        public SamplesListItemTemplate()
        {
            // Loads the XAML-defined content; named elements are unset before this call.
            InitializeComponent();
        }
    }
}

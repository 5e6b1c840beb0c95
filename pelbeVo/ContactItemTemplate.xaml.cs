/*
 * Code-behind for a reusable view whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactItemTemplate : ContentView
    {
        public ContactItemTemplate()
        {
            // Builds the XAML-defined content, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}

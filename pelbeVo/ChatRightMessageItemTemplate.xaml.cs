/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatRightMessageItemTemplate : ContentView
    {
        public ChatRightMessageItemTemplate()
        {
            // Loads the XAML-declared child elements, which do not exist until this call runs.
            InitializeComponent();
        }
    }
}

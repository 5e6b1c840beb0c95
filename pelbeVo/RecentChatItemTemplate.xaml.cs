/*
 * Code-behind for a XAML content view whose markup is compiled at build time and built when
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecentChatItemTemplate : ContentView
    {
        public RecentChatItemTemplate()
        {
            InitializeComponent();
        }
    }
}

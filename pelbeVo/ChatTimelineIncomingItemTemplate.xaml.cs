/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class ChatTimelineIncomingItemTemplate : Xamarin.Forms.ContentView
    {
        public ChatTimelineIncomingItemTemplate()
        {
            // Builds the XAML-declared children; without it the view stays empty.
            InitializeComponent();
        }
    }
}

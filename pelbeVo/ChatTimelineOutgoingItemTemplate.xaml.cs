/*
 * Content view whose layout comes entirely from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using UXDivers.Grial;

namespace pelbeVo
{
    public partial class ChatTimelineOutgoingItemTemplate : ContentView
    {
        public ChatTimelineOutgoingItemTemplate()
        {
            // Without this call the XAML-declared children are never created.
            InitializeComponent();
        }
    }
}

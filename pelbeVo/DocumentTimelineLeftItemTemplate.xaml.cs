/*
 * Code-behind for a XAML content view; its layout is compiled at build time and loaded when the
 * view is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentTimelineLeftItemTemplate : ContentView
    {
        public DocumentTimelineLeftItemTemplate()
        {
            InitializeComponent();
        }
    }
}

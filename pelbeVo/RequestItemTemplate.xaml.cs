/*
 * Code-behind for a reusable Xamarin.Forms view whose layout comes from paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class RequestItemTemplate : ContentView
    {
        public RequestItemTemplate()
        {
            // Builds the XAML-declared child elements; without it the view stays empty.
            InitializeComponent();
        }
    }
}

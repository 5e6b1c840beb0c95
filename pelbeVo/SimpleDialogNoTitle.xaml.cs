/*
 * Shows a popup with a title label and body text, and closes it by popping the top popup from the
 * shared popup navigation stack.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleDialogNoTitle : PopupPage
    {
        public SimpleDialogNoTitle()
        {
            InitializeComponent();
        }

        public SimpleDialogNoTitle(string title, string body)
        {
            // This must run before the label assignments, because it creates TitleLbL and BodyLbL
            // from the XAML.
            InitializeComponent();
            TitleLbL.Text = title;
            BodyLbL.Text = body;
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            // This removes whichever popup is on top of the stack, which is this page only if
            // nothing was pushed after it.
            PopupNavigation.Instance.PopAsync();
        }
    }
}

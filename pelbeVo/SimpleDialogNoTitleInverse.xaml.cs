/*
 * Popup page that shows a title and body text and closes itself by popping the popup stack with
 * animation.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleDialogNoTitleInverse : Rg.Plugins.Popup.Pages.PopupPage
    {
        public SimpleDialogNoTitleInverse()
        {
            InitializeComponent();
        }

        public SimpleDialogNoTitleInverse(string title, string body)
        {
            // Must run before the label assignments, because it creates TitleLbL and BodyLbL from
            // the XAML.
            InitializeComponent();

            TitleLbL.Text = title;
            BodyLbL.Text = body;
        }
        private void OnClose(object sender, EventArgs e)
        {
            // Pops whichever popup is topmost.
            PopupNavigation.Instance.PopAsync(true);
        }
    }
}

/*
 * Popup page built from compiled XAML; its close handler dismisses the topmost popup with
 * animation.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomActionSheet : PopupPage
    {
        public CustomActionSheet()
        {
            InitializeComponent();
        }

        void OnClose(object sender, EventArgs e)
        {
            // Removes the topmost popup, which is this page only while it is in front.
            PopupNavigation.Instance.PopAsync(true);
        }
    }
}

/*
 * A popup page, built from its XAML markup, that pops the topmost popup off the popup stack when
 * OnClose runs.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class SimpleDialog : PopupPage
    {
        public SimpleDialog()
        {
            InitializeComponent();
        }

        void OnClose(object sender, EventArgs e)
        {
            // The pop is not awaited, so the handler returns before the popup has finished
            // closing.
            PopupNavigation.Instance.PopAsync();
        }
    }
}

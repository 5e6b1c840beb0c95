using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A contact's card over the chat list; from it the chat opens in the list's navigation.
    /// </summary>
    public partial class ContactPreviewPopup : PopupPage
    {
        readonly INavigation _navigation;

        public ContactPreviewPopup(INavigation navigation)
        {
            InitializeComponent();
            _navigation = navigation;
        }

        async void OnClose(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
        }

        async void OnChat(object sender, EventArgs e)
        {
            await PopupNavigation.Instance.PopAsync();
            await _navigation.PushAsync(new ChatMessagesListPage());
        }
    }
}

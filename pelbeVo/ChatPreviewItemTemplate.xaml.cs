/*
 * Opens a contact preview popup bound to the tapped avatar's data, giving it the enclosing
 * ListView's navigation when this view sits in a list cell.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class ChatPreviewItemTemplate : ContentView
    {
        public ChatPreviewItemTemplate()
        {
            InitializeComponent();
        }

        async void OnAvatarTapped(object sender, EventArgs e)
        {
            ContactPreviewPopup popup = new ContactPreviewPopup(GetNavigation());
            // The popup shows whatever the tapped element is bound to.
            popup.BindingContext = ((BindableObject)sender).BindingContext;
            await PopupNavigation.Instance.PushAsync(popup);
        }

        INavigation GetNavigation()
        {
            // If either the cell or its ListView is missing, this view's own Navigation is used.
            var cell = Parent as Cell;
            if (cell != null)
            {
                var list = cell.Parent as ListView;
                if (list != null)
                    return list.Navigation;
            }
            return Navigation;
        }
    }
}

/*
 * Collects a rejection reason and submits it for a vacation or medical vacation request identified
 * by the serial and step given to the constructor. A successful submit closes this popup and then
 * pops the page beneath it, while any other response text is shown in a dialog. Any exception pops
 * the page instead.
 */
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class RejectionReasonPopup : PopupPage
    {
        INavigation _navigation { get; set; }
        int _serial;
        int _steps;
        bool IsMedical;
        public RejectionReasonPopup(INavigation navigation, int serial, int step, bool isMedical)
        {
            InitializeComponent();
            _serial = serial;
            _steps = step;
            _navigation = navigation;
            IsMedical = isMedical;
        }
        private void OnClose(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAsync(true);
        }

        async void SubmitButton_Clicked(System.Object sender,System.EventArgs e)
        {
            try
            {
                var response = "";
                if (IsMedical == true) 
                {
                    // The medical call also passes a default DateTime; both calls send the same
                    // status 2, serial, step and editor text.
                    response = await HrManger.DefaultManager.UpdateMedicalVacationRequestAsync(_serial, 2, _steps, new DateTime(), reasonEditor.Text);
                }
                else
                {
                    response = await HrManger.DefaultManager.UpdateVacationRequestAsync(_serial, 2, _steps, reasonEditor.Text);
                }

                // Success is a case-insensitive substring match on the returned message.
                if (response.ToLower().Contains("saved successfully"))
                {
                    // The popup is closed first, then the page beneath it is popped.
                    await PopupNavigation.Instance.PopAsync(true);
                    await _navigation.PopAsync();
                }
                else
                {
                    var errorPopup = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(errorPopup, true);
                }
            }
            catch
            {
                // Only the page is popped here; this popup is not closed.
                await _navigation.PopAsync();
            }
        }
    }
}

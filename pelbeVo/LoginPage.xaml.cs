/*
 * Gates the hardware back button behind a yes/no exit prompt. The first press is swallowed and
 * shows the alert, and only a "Yes" sets a flag and invokes the static BackPressed callback.
 */
using System;

using Xamarin.Forms;

namespace pelbeVo
{
    public partial class LoginPage : ContentPage
    {
        #region Delegates

        public static Action BackPressed;

        #endregion

        #region Members

        /// <summary>
        /// Stays false until the user confirms exit, and is never reset afterwards.
        /// </summary>
        bool AcceptBack;

        #endregion

        public LoginPage()
        {
            InitializeComponent();

            BindingContext = new LoginViewModel(Navigation);
        }

        #region Event Handelers

        protected override bool OnBackButtonPressed()
        {
          if (AcceptBack)
          {
            return false;
          }

          // Returning true cancels the default back action, and the prompt is queued on the main
          // thread.
          Device.BeginInvokeOnMainThread(async () =>
          {
            PromptForExit();
          });

          return true;
        }

        private async void PromptForExit()
        {
          bool answer = await DisplayAlert("pelbeVo", "Are you sure you want to exit?", "Yes", "No");
          if (answer)
          {
            // Set before calling BackPressed so that any back press it triggers passes through.
            AcceptBack = true;
            BackPressed();
          }
        }

        private async void OnCloseButtonClicked(object sender, EventArgs args)
        {
            await Navigation.PopModalAsync();
        }

        #endregion
    }
}

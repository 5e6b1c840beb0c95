/*
 * Shows an about page bound to a view model that gets the page's navigation, and asks the user to
 * confirm before the hardware back button is allowed through. After the user answers yes, later
 * back presses pass through and the static BackPressed callback is raised.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RichAboutPage : ContentPage
    {
        #region events
        public static Action BackPressed;
        #endregion

        #region properties

        bool AcceptBack;

        #endregion

        public RichAboutPage()
        {
            InitializeComponent();

            BindingContext = new AboutUsViewModel(Navigation);
        }

        protected override bool OnBackButtonPressed()
        {
            if (AcceptBack)
            {
                return false;
            }
            else
            {
                Device.BeginInvokeOnMainThread(
               async () =>
               {
                   PromptForExit();
               });
                // Returning true cancels this back press while the dialog opens on the main
                // thread.
                return true;
            }
        }

        private async void PromptForExit()
        {
            if (await DisplayAlert("pelbeVo", "Are you sure you want to exit?", "Yes", "No"))
            {
                // Once set, later back presses return false and take the default behavior without
                // prompting.
                AcceptBack = true;
                BackPressed();
            }
        }
    }
}

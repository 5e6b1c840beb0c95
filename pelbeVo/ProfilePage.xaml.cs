/*
 * Intercepts the back button, asks the user to confirm exiting, and on confirmation calls the
 * static BackPressed callback.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class ProfilePage : ContentPage
    {
        #region Constructors

        public static System.Action BackPressed;
        bool AcceptBack;
        public ProfilePage()
        {
            InitializeComponent();
            BindingContext = new ProfileViewModel();
        }

        #endregion

        #region Methods

        protected override bool OnBackButtonPressed()
        {
            // After confirmation, returning false lets default back navigation proceed.
            if (AcceptBack)
            {
                return false;
            }
            Device.BeginInvokeOnMainThread(async () =>
            {
                PromptForExit();
            });
            // Returning true consumes this press while the alert shows asynchronously.
            return true;
        }
        async void PromptForExit()
        {
            var answer = await this.DisplayAlert("pelbeVo", "Are you sure you want to exit?", "Yes", "No");
            if (answer)
            {
                // Set first so any later back press passes straight through.
                AcceptBack = true;
                BackPressed();

            }
        }
        #endregion
        
    }
}

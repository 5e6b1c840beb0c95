// Starts the app as AndroidHost does and signs in the way the user does, for the tests.
using System;
using System.Globalization;
using System.Linq;
using AndroidHost;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo.Tests
{
    static class TestApp
    {
        /// <summary>
        /// A fresh app on a device set to English, showing the login page; alerts nobody answers
        /// are cancelled.
        /// </summary>
        public static void Start(string account = null)
        {
            Environment.SetEnvironmentVariable("PELBEVO_ACCOUNT", account);
            Host.CancelAlertsWhenNoAnswer = true;
            App.Employee = null;
            Host.Run(async () =>
            {
                CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("en");
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    await PopupNavigation.Instance.PopAsync();
                }
            });
            Host.Start();
            Host.WaitFor(() => Host.CurrentPage is LoginPage);
        }

        /// <summary>
        /// Signs in as the seeded account with this mail and waits for the home page.
        /// </summary>
        public static void SignIn(string mail)
        {
            Start(mail);
            Host.Invoke(() => ((LoginViewModel)Host.CurrentPage.BindingContext).SignInCommand.Execute(null));
            if (!Host.WaitFor(() => Host.CurrentPage is SamplesListPage))
            {
                throw new InvalidOperationException("Sign-in as " + mail + " did not reach the home page.");
            }
        }

        /// <summary>
        /// Taps the main menu's row with this name key and returns the page it shows.
        /// </summary>
        public static Page OpenMenu(string nameKey)
        {
            Host.Invoke(() =>
            {
                var menu = ((FlyoutPage)Application.Current.MainPage).Flyout;
                menu.FindByName<ListView>("sampleListView").NotifyRowTapped(((MainMenuViewModel)menu.BindingContext).MainMenuEntries.FindIndex(entry => entry.NameKey == nameKey));
            });
            return Host.CurrentPage;
        }
    }
}

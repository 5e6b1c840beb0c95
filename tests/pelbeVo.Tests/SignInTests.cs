// Sign in, a failed sign-in and sign out through LoginPage and ProfilePage.
using System;
using System.Linq;
using AndroidHost;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Sign-in uses the seeded account named by the PELBEVO_ACCOUNT variable, which TestApp sets.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void SignInFillsTheEmployeeFromTheDirectoryAndTheHrService()
        {
            // SignIn throws unless the home page is reached, so every check below runs after a
            // completed sign-in.
            TestApp.SignIn("karim.fathy@company.example");
            Assert.Equal("10002", App.Employee.PostalCode);
            Assert.Equal("Karim Fathy", App.Employee.DisplayName);
            Assert.False(string.IsNullOrEmpty(App.Employee.Department));
            Assert.Equal("karim.fathy@company.example", UserSettings.Mail);
            Assert.Equal("mona.adel@company.example", UserSettings.ManagerMail);
            Assert.Equal("HQ", UserSettings.Site);
            Assert.False(string.IsNullOrEmpty(App.Employee.ArName));
            Assert.True(UserSettings.IsPushNotifAllowed);
            // After sign-in, the current page's view model must be the list flagged as the home
            // page.
            Assert.True(((SampleListViewModelBase)Host.CurrentPage.BindingContext).IsHomePage);
        }

        [Fact]
        public void SignInWithoutAnAccountStaysOnTheLoginPage()
        {
            TestApp.Start();
            Host.Invoke(() => ((LoginViewModel)Host.CurrentPage.BindingContext).SignInCommand.Execute(null));
            // LastOrDefault gives null on an empty stack, so the wait holds only once the failure
            // dialog is on top.
            Assert.True(Host.WaitFor(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is SimpleDialogNoTitleInverse));
            Assert.Null(App.Employee);
            Assert.IsType<LoginPage>(Host.CurrentPage);
            Host.Run(() => PopupNavigation.Instance.PopAsync());
        }

        [Fact]
        public void SignOutClearsTheSettingsAndTheMenuOpensTheNextEmployeesProfile()
        {
            TestApp.SignIn("omar.hassan@company.example");
            // OpenMenu returns whatever page is current after the row tap.
            var profile = (ProfileViewModel)TestApp.OpenMenu("PageTitleProfile").BindingContext;
            Assert.Equal("Omar Hassan", profile.Employee.DisplayName);
            Host.Invoke(() => profile.SignOutCommand.Execute(null));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is LoginPage));
            Assert.Null(App.Employee);
            // Sign-out sets these settings to string.Empty, not to null.
            Assert.Equal(string.Empty, UserSettings.Mail);
            Assert.Equal(string.Empty, UserSettings.AccessToken);

            // Another employee signs in; Profile, chosen last, opens again, and again when chosen twice.
            Environment.SetEnvironmentVariable("PELBEVO_ACCOUNT", "karim.fathy@company.example");
            // The variable is set directly rather than through TestApp.Start, so sign-in continues
            // from the login page that sign-out showed and does not restart the app.
            Host.Invoke(() => ((LoginViewModel)Host.CurrentPage.BindingContext).SignInCommand.Execute(null));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage));
            var first = TestApp.OpenMenu("PageTitleProfile");
            Assert.Equal("Karim Fathy", ((ProfileViewModel)first.BindingContext).Employee.DisplayName);
            // Choosing Profile again must show a new ProfilePage rather than the first instance.
            Assert.NotSame(first, Assert.IsType<ProfilePage>(TestApp.OpenMenu("PageTitleProfile")));
        }
    }
}

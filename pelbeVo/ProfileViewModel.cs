/*
 * Exposes the signed-in employee and two settings values to the profile screen, and signs the user
 * out.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// The signed-in employee, and signing out.
    /// </summary>
    public class ProfileViewModel : ObservableObject
    {
        public ProfileViewModel()
        {
            SignOutCommand = new Command(async () =>
            {
                // Awaited first, so the login page becomes the root only after sign-out completes.
                await new MicrosoftAuthService().OnSignOutAsync();
                MainMenuPage._OpenPageAsRoot(new NavigationPage(new LoginPage()));
            });
        }

        public User Employee => App.Employee;

        public string ManagerMail => UserSettings.ManagerMail;

        public string Site => UserSettings.Site;

        public ICommand SignOutCommand { get; }
    }
}

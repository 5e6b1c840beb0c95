/*
 * Backs the login page. SignInCommand starts the sign-in; a failed sign-in ends with a dialog,
 * while a successful one stores the mail, fills in the Arabic profile and site from the HR
 * service, registers for push, and swaps the root to the home list. IsLoading stays true from the
 * start until one of those two ends.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
    public class LoginViewModel : ObservableObject
    {
        readonly INavigation _navigation;
        bool _isLoading;

        public LoginViewModel(INavigation navigation)
        {
            _navigation = navigation;
            // Command takes an Action, so the async lambda runs fire-and-forget: Execute returns
            // at the first await, without waiting for the sign-in to finish.
            SignInCommand = new Command(async () => await SignInAsync());
        }

        public ICommand SignInCommand { get; }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Signs in with the company account, completes the employee from the HR service, then
        /// shows the home page as the new root.
        /// </summary>
        async Task SignInAsync()
        {
            IsLoading = true;
            await new MicrosoftAuthService().OnSignInAsync();
            // A null App.Employee after the sign-in call counts as failure: the spinner stops, a
            // bilingual dialog shows, and the login page stays.
            if (App.Employee == null)
            {
                IsLoading = false;
                await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, we couldn't sign you in, please try again!" + Environment.NewLine + "عذرا ، لم نتمكن من تسجيل دخولك ، يرجى المحاولة مرة أخرى!"));
                return;
            }

            UserSettings.Mail = App.Employee.Mail;
            // The employee's PostalCode is the key the HR service is queried with.
            var employeeData = await HrManger.DefaultManager.GetEmployeeDataAsync(App.Employee.PostalCode);
            if (employeeData != null)
            {
                UserSettings.Site = employeeData.Site;
                App.Employee.ArName = employeeData.ArName;
                App.Employee.ArDepartment = employeeData.ArDepartment;
                App.Employee.ArPosition = employeeData.ArPosition;
                // Timesheet may be null, which counts as false.
                App.Employee.TimeSheet = employeeData.Timesheet ?? false;
            }
            // Push registration runs even when the HR lookup returned null, in which case only the
            // mail is stored.
            await SharedPush.RegisterEmployeeAsync();
            IsLoading = false;
            // The home category list, wrapped in a NavigationPage, becomes the new root page.
            MainMenuPage._OpenPageAsRoot(new NavigationPage(new SamplesListPage(SamplesCatalog.HomeCategory)));
        }
    }
}

// Sending a notification from the notice board, an employee's notifications, and the device registered at sign-in.
using System;
using System.Linq;
using System.Net.Http;
using AndroidHost;
using Com.OneSignal;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Covers the notice board through Host and TestApp. Open makes a notice board list the root
    /// page, picks the sample with the given icon and waits until its NotificationsViewModel is
    /// idle. Sending fills the push view model on the UI side and runs its send command, after
    /// which a result dialog must be closed; MyNotificationTitles signs in as another employee to
    /// read what reached them. The last fact reads the tags set on the OneSignal client and the
    /// device record the HR service stored at sign-in.
    /// </summary>
    public class NotificationTests
    {
        // Opens the notice board's entry with this icon the way the user does and waits for its data.
        static NotificationsViewModel Open(string imageIconKey)
        {
            // Opening as root replaces the navigation stack, so each call starts from the notice
            // board whatever page was current.
            Host.Invoke(() => MainMenuPage._OpenPageAsRoot(new NavigationPage(new SamplesListPage(FlowType.NoticeBoard))));
            var flow = (SampleListViewModelBase)Host.CurrentPage.BindingContext;
            Host.Invoke(() => flow.SampleSelected(flow.Samples.Single(sample => sample.ImageIconKey == imageIconKey)));
            Assert.True(Host.WaitFor(() => Host.CurrentPage.BindingContext is NotificationsViewModel vm && !vm.IsBusy));
            return (NotificationsViewModel)Host.CurrentPage.BindingContext;
        }

        static string[] MyNotificationTitles(string mail)
        {
            // Signing in here switches the current user, so the titles returned are this
            // employee's and later steps run as them.
            TestApp.SignIn(mail);
            return Open("NotificationIcon").Notifications.Select(n => n.Title).ToArray();
        }

        static void CloseDialog()
        {
            // The result dialog is a SimpleDialogNoTitleInverse on top of the popup stack and is
            // popped so it does not cover later steps.
            Assert.True(Host.WaitFor(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is SimpleDialogNoTitleInverse));
            Host.Run(() => PopupNavigation.Instance.PopAsync());
        }

        [Fact]
        public void NotificationToADepartmentReachesOnlyItsEmployees()
        {
            TestApp.SignIn("karim.fathy@company.example");
            var push = Open("PushNotificationIcon");
            // A GUID in the title tells this notification apart from those of earlier runs.
            var title = "Production meeting " + Guid.NewGuid();
            Host.Invoke(() =>
            {
                push.Title = title;
                push.Description = "Hall B at ten";
                // The third group together with the Production department narrows the recipients
                // to that department.
                push.SelectedGroup = push.Groups[2];
                push.SelectedDepartment = push.Departmnts.Single(d => d.NameEn == "Production");
                push.IsNotRobot = true;
                push.OnSendNotificationCommand.Execute(null);
            });
            Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage));
            CloseDialog();

            Assert.Contains(title, MyNotificationTitles("omar.hassan@company.example"));
            // Built with a null page, the notice board flow for the employee now signed in has no
            // push entry.
            Assert.DoesNotContain(new SamplesFlowViewModel(null, FlowType.NoticeBoard).Samples, s => s.ImageIconKey == "PushNotificationIcon");
            // An employee outside the department does not receive it.
            Assert.DoesNotContain(title, MyNotificationTitles("mona.adel@company.example"));
        }

        [Fact]
        public void NotARobotSwitchDecidesWhetherTheNotificationIsSent()
        {
            TestApp.SignIn("karim.fathy@company.example");
            var push = Open("PushNotificationIcon");
            var title = "Holiday " + Guid.NewGuid();
            Host.Invoke(() =>
            {
                push.Title = title;
                push.Description = "The offices close on Thursday";
                // Without IsNotRobot, sending still shows the dialog but leaves the push page
                // open.
                push.OnSendNotificationCommand.Execute(null);
            });
            CloseDialog();
            Assert.IsType<PushNotificationPage>(Host.CurrentPage);
            Host.Invoke(() =>
            {
                push.IsNotRobot = true;
                push.OnSendNotificationCommand.Execute(null);
            });
            Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage));
            CloseDialog();
            // Exactly one notification with this title arrives, so the first attempt, without the
            // switch, sent nothing.
            Assert.Single(MyNotificationTitles("hany.youssef@company.example"), t => t == title);
        }

        [Fact]
        public void SignInTagsTheDeviceAndRecordsItWithTheHrService()
        {
            TestApp.SignIn("omar.hassan@company.example");
            // The tags hold the signed-in employee's plant, department and employee code.
            Assert.Equal("Sadat", OneSignal.Current.Tags["plant"]);
            Assert.Equal("Production", OneSignal.Current.Tags["department"]);
            Assert.Equal("20002", OneSignal.Current.Tags["employee"]);
            var json = new HttpClient().GetStringAsync(Constants.WebApiUrl + "api/hr/GetEmployeeDevice?employee=20002").Result;
            // The device id the HR service stored for the employee must match the one this device
            // generates.
            Assert.Equal(DependencyService.Get<IGenerateUniqueID>().GetIdentifier(), JsonConvert.DeserializeObject<AzureEmployeeDevices>(json).DeviceId);
        }
    }
}

// The employee's requests by type, their Edit pages, cancel a pending one, resubmit a rejected one, open an attachment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using AndroidHost;
using pelbeVo.Resx;
using Rg.Plugins.Popup.Services;
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Exercises the employee's My Requests screen end to end. Submit stores requests straight
    /// through the HR and permission managers, filled as the forms would fill them; Open reaches
    /// the screen from the HR menu; Tap, Press and Texts drive and read its tabs, rows and buttons
    /// through Host. Requests are told apart by their notes, each a type letter plus a new GUID, so
    /// rows from earlier runs don't match. Switching the user with TestApp.SignIn lets one fact
    /// submit as the employee, answer as the manager, and then come back to read the result.
    /// </summary>
    public class MyRequestsTests
    {
        const string Omar = "omar.hassan@company.example";
        const string Tarek = "tarek.nabil@company.example";

        // Sends a request of this type for today as the forms build it, for the signed-in employee; returns its note.
        static async Task<string> Submit(string type, string leaveType = "Casual Vacation", byte[] file = null)
        {
            // The note is the type plus a new GUID, so this request can be found again among
            // everything the service already holds, and the manager comes from UserSettings of the
            // signed-in user.
            var (e, manager, note, day) = (App.Employee, UserSettings.ManagerMail, type + " " + Guid.NewGuid(), DateTime.Today);
            // Overtime and permission requests share this record; only RequestType differs, and
            // both run 16:00 to 18:00 for 2 hours.
            var ol = new AzureLateOvertimes { Type = type, RequestType = type == "O" ? "WorkingDay" : "Fog Late", Employee = e.PostalCode, EmployeeName = e.DisplayName, EmployeeMail = e.Mail, Year = day.Year, Date = day, FromTime = "16:00", ToTime = "18:00", Hours = 2, Status = 0, Steps = 0, ManagerMail = manager, WaitingFor = manager, Reason = note };
            // Vacations and missions share this record: a vacation covers the whole day with
            // leaveType, a mission runs +0900 to +1100 in hours. With a file attached, the request
            // first waits for a different reviewer instead of the manager.
            var vm = new AzureVacations
            {
                Type = type, LeaveType = type == "V" ? leaveType : "Hours", Employee = e.PostalCode, EmployeeName = e.DisplayName, EmployeeMail = e.Mail, ManagerMail = manager, Status = 0, Steps = 0, Notes = note,
                WaitingFor = file == null ? manager : "medical.reviewer@company.example", Replacement = "Hany Youssef", Year = day.Year, DateMade = DateTime.Now, FromDate = day, ToDate = day, FromTime = type == "V" ? "+0000" : "+0900", ToTime = type == "V" ? "+2400" : "+1100", Name = "note.pdf", Data = file
            };
            // Any other type letter, such as P, becomes a changing shift request in group 7-B.
            var reply = await (type switch
            {
                "V" => HrManger.DefaultManager.AddVacationRequestAsync(vm),
                "M" => HrManger.DefaultManager.AddMissionRequestAsync(vm),
                "O" => HrManger.DefaultManager.AddOvertimeRequestAsync(ol),
                "L" => PermissionManger.DefaultManager.AddPermissionRequestAsync(ol),
                _ => HrManger.DefaultManager.AddChangingShiftRequestAsync(new AzureChangingShift { Employee = e.PostalCode, EmployeeName = e.DisplayName, EmployeeMail = e.Mail, ManagerMail = manager, WaitingFor = manager, Notes = note, FromDate = day, ToDate = day, DateMade = DateTime.Now, PlanType = "Exceptional", Status = "Pending", GroupName = "7-B" })
            });
            // The reply text is lowered before the check, so the saved message matches in any
            // case.
            Assert.Contains("saved successfully", reply.ToLower());
            return note;
        }

        // Opens My Requests from the HR menu, once its lists are loaded.
        static MyRequestViewModel Open()
        {
            var menu = (SampleListViewModelBase)TestApp.OpenMenu("StringHRM").BindingContext;
            Host.Invoke(() => menu.SampleSelected(menu.Samples.Single(s => s.ImageIconKey == "MyRequestIcon")));
            // A non-null VacationList with IsBusy false marks the lists as loaded, so Tap finds
            // rows to work on.
            Assert.True(Host.WaitFor(() => Host.CurrentPage.BindingContext is MyRequestViewModel vm && vm.VacationList != null && !vm.IsBusy));
            return (MyRequestViewModel)Host.CurrentPage.BindingContext;
        }

        /// <summary>
        /// All walks the logical tree depth first, each element before its children.
        /// </summary>
        static IEnumerable<Element> All(Element e) => new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(All));

        /// <summary>
        /// Each tab of the page's single TabControl holds a ListView, in the order 0 vacations, 1
        /// missions, 2 overtime, 3 permissions, 4 shift changes.
        /// </summary>
        static ListView List(int tab) => Host.Invoke(() => (ListView)All(Host.CurrentPage).OfType<TabControl>().Single().Tabs[tab].Content);

        // The texts a page or a list row shows.
        static List<string> Texts(Element e) => Host.Invoke(() => All(e).OfType<Label>().Where(l => l.IsVisible).Select(l => l.Text).ToList());

        // Taps the request with this note under the tab and returns the page it opens.
        static Page Tap(int tab, string note)
        {
            var index = -1;
            // The index is reassigned inside the wait, so once the request with this note shows up
            // under the tab it holds that row's position, which is then tapped.
            Assert.True(Host.WaitFor(() => (index = ((IEnumerable<MyRequestModel>)List(tab).ItemsSource).ToList().FindIndex(r => r.Notes == note)) >= 0));
            Host.Invoke(() => List(tab).NotifyRowTapped(index));
            // Any page other than EmployeeRequestsPage counts as the request's page having opened.
            Assert.True(Host.WaitFor(() => !(Host.CurrentPage is EmployeeRequestsPage)));
            return Host.CurrentPage;
        }

        /// <summary>
        /// The button must be visible and its text unique among visible buttons, or Single throws.
        /// </summary>
        static void Press(Page page, string button) => Host.Invoke(() => All(page).OfType<Button>().Single(b => b.Text == button && b.IsVisible).SendClicked());

        [Fact]
        public async Task EachRequestIsUnderItsTabWithDatesAndStatusAndOpensShowingWhoItWaitsFor()
        {
            TestApp.SignIn(Omar);
            var notes = new List<string>();
            foreach (var type in new[] { "V", "M", "O", "L", "P" })
                notes.Add(await Submit(type));
            Open();
            // The day is formatted with the invariant culture so the expected text does not depend
            // on the machine's culture.
            var day = DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Expected per tab: a vacation shows from and to days; a mission its day and 09:00 -
            // 11:00; overtime and permission 16:00 - 18:00, with two spaces after the day; a shift
            // change only the day.
            var dates = new[] { day + " - " + day, day + "  09:00 - 11:00", day + "  16:00 - 18:00", day + "  16:00 - 18:00", day };
            for (var tab = 0; tab < notes.Count; tab++)
            {
                var list = List(tab);
                // A row is built from the list's template and bound to the request directly, so
                // its labels can be read without the ListView drawing rows.
                var row = Host.Invoke(() => (ViewCell)list.ItemTemplate.CreateContent());
                Host.Invoke(() => row.BindingContext = ((IEnumerable<MyRequestModel>)list.ItemsSource).Single(r => r.Notes == notes[tab]));
                // The row may show more labels, but they must include the expected dates and
                // Pending.
                Assert.Superset(new HashSet<string> { dates[tab], "Pending" }, Texts(row.View).ToHashSet());
                var page = Tap(tab, notes[tab]);
                // The request's page shows its note and the manager's address it waits for.
                Assert.True(Host.WaitFor(() => Texts(page).Contains(notes[tab]) && Texts(page).Contains(Tarek)));
                Host.Back();
                Assert.True(Host.WaitFor(() => Host.CurrentPage is EmployeeRequestsPage));
            }
        }

        [Fact]
        public async Task CancelSetsAPendingRequestCancelledAndTheAttachmentOpens()
        {
            TestApp.SignIn(Omar);
            // These four bytes are uploaded as the attachment of a medical vacation, so the
            // request has an attachment and can still be cancelled.
            var file = new byte[] { 37, 80, 68, 70 };
            var note = await Submit("V", "Medical Vacation", file);
            var list = Open();
            var page = Tap(0, note);
            var vm = (EditRequestViewModel)page.BindingContext;
            Assert.True(Host.WaitFor(() => vm.IsCancelRequest && vm.IsAttachment));
            Press(page, AppResources.StringAttachment);
            // Browser.Opened records each opened address; the last must equal the request's
            // ContentType, and fetching it must return the uploaded bytes unchanged.
            Assert.Equal(vm.Request.ContentType, Browser.Opened.Last());
            Assert.Equal(file, await new HttpClient().GetByteArrayAsync(Browser.Opened.Last()));

            Press(page, AppResources.ButtonCancelRequest);
            // Back on the list, the view model returned by Open must show the row as Canceled.
            Assert.True(Host.WaitFor(() => Host.CurrentPage is EmployeeRequestsPage && list.VacationList.Any(r => r.Notes == note && r.StatusText == "Canceled")));
            var serial = list.VacationList.Single(r => r.Notes == note).serial;
            // The stored request's Status is 3 once it reads Canceled.
            Assert.Equal(3, (await HrManger.DefaultManager.GetVacationMissionDetailsAsync(serial)).Status);
        }

        [Fact]
        public async Task AResubmittedRequestOpensFilledAndWaitsAgain()
        {
            TestApp.SignIn(Omar);
            // The tuple awaits the two submits in order, the vacation first.
            var (vacation, shift) = (await Submit("V"), await Submit("P"));
            // The requests are fetched while still signed in as the employee, so their serials are
            // at hand after switching to the manager.
            var mine = await HrManger.DefaultManager.GetMyRequestAsync();
            TestApp.SignIn(Tarek);
            // As manager, the vacation is rejected with status 2 and a reason, while the shift
            // change takes its status as text.
            await HrManger.DefaultManager.UpdateVacationRequestAsync(mine.Single(r => r.Notes == vacation).serial, 2, 0, "Too busy this week");
            await HrManger.DefaultManager.UpdateChangingRequestAsync(mine.Single(r => r.Notes == shift).serial, "Rejected");
            TestApp.SignIn(Omar);
            Open();
            // The crash count taken before resubmitting shows whether filling the form crashed.
            var crashes = Host.Crashes.Count;
            // For the shift change the expected extra text is the manager's name, since its update
            // carries no reason.
            foreach (var (tab, note, why) in new[] { (0, vacation, "Too busy this week"), (4, shift, "Tarek Nabil") })
            {
                var page = Tap(tab, note);
                Assert.True(Host.WaitFor(() => Texts(page).Contains("Tarek Nabil") && Texts(page).Contains(why)));
                Press(page, AppResources.ButtonResubmit);
                Assert.True(Host.WaitFor(() => Host.CurrentPage is VacationRequestPage || Host.CurrentPage is ChangingShiftRequestPage));
                var form = Host.CurrentPage;
                // The form holds the rejected request: its type or group picked, its note written.
                Assert.True(Host.WaitFor(() => All(form).OfType<Picker>().All(p => p.SelectedItem != null) && All(form).OfType<Editor>().Single().Text == note));
                Assert.Equal(crashes, Host.Crashes.Count);
                Press(form, AppResources.ButtonSubmit);
                // Submitting returns to the request's page and shows a popup, which is then
                // closed.
                Assert.True(Host.WaitFor(() => Host.CurrentPage == page && PopupNavigation.Instance.PopupStack.Count > 0));
                Host.Run(() => PopupNavigation.Instance.PopAsync());
                var stored = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == note);
                // Resubmitted, the request is back at status 0 and waits for the manager again.
                Assert.Equal((0d, Tarek), (stored.Status.Value, stored.WaitingFor));
                Host.Back();
                Assert.True(Host.WaitFor(() => Host.CurrentPage is EmployeeRequestsPage));
            }
        }

        [Fact]
        public async Task AResubmittedHeadOfficeOvertimeKeepsItsHours()
        {
            const string Karim = "karim.fathy@company.example";
            TestApp.SignIn(Karim);
            var note = await Submit("O");
            var serial = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == note).serial;
            TestApp.SignIn("mona.adel@company.example");
            // Another account rejects the overtime with status 2, which makes it open for
            // resubmitting.
            await HrManger.DefaultManager.UpdateOvertimeRequestAsync(serial, 2, 0);
            TestApp.SignIn(Karim);
            Open();
            var page = Tap(2, note);
            Assert.True(Host.WaitFor(() => ((EditRequestViewModel)page.BindingContext).IsReSubmit));
            Press(page, AppResources.ButtonResubmit);
            // The form opened for the resubmit carries the original 2 hours.
            Assert.True(Host.WaitFor(() => Host.CurrentPage is OvertimeRequestPage form && ((OverTimeRequestViewModel)form.BindingContext).Hours == 2));
        }
    }
}

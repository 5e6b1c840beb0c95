// The manager's waiting requests by type, accept, reject with a reason, a medical end date and mission times changed before accepting, the badge.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using pelbeVo.Resx;
using Rg.Plugins.Popup.Services;
using UXDivers.Grial;
using Xamarin.Forms;
using XamarinShortcutBadger;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Every test sends its own request with a note made unique by a GUID and finds its rows by
    /// that note, so requests that other tests leave in the same inbox never match.
    /// </summary>
    public class ApprovalTests
    {
        /// <summary>
        /// The default manager. Submit sends requests with this mail as ManagerMail and WaitingFor,
        /// and OpenInbox signs in as it to see them.
        /// </summary>
        const string Tarek = "tarek.nabil@company.example";
        /// <summary>
        /// The default employee. PostalCode is sent as the HR code in Employee, and DisplayName as
        /// EmployeeName and MadeBy.
        /// </summary>
        static readonly User Omar = new User { PostalCode = "20002", DisplayName = "Omar Hassan", Mail = "omar.hassan@company.example", Department = "Production" };
        /// <summary>
        /// An employee of another department, used with another site and manager so that a mission
        /// waits for someone other than the default manager.
        /// </summary>
        static readonly User Karim = new User { PostalCode = "10002", DisplayName = "Karim Fathy", Mail = "karim.fathy@company.example", Department = "Human Resources" };

        // Sends a request of this type for today as the request forms build it (by default Omar's, waiting for Tarek); returns its note.
        static async Task<string> Submit(string type, string leaveType = "Annual Vacation", User employee = null, string site = "Sadat", string manager = Tarek, string waitingFor = null)
        {
            // ??= writes the default back into employee, which all the fields below read.
            // App.Employee and the two UserSettings are set to the same employee, site and manager
            // as the request.
            App.Employee = employee ??= Omar;
            UserSettings.Site = site;
            UserSettings.ManagerMail = manager;
            // The GUID makes the note unique. It is the only key the tests use to pick this
            // request out of lists that hold others.
            var note = type + " " + Guid.NewGuid();
            var day = DateTimeOffset.Now.Date;
            var hr = HrManger.DefaultManager;
            // Used for both overtime ("O") and permission ("L"). It is an "After" request from
            // 16:00 to 18:00, so Hours is 18 - 16 = 2.
            var ol = new AzureLateOvertimes { Type = type, RequestType = "After", Employee = employee.PostalCode, EmployeeName = employee.DisplayName, EmployeeMail = employee.Mail, Plant = site, Department = employee.Department, Year = day.Year, Date = day, FromTime = "16:00", ToTime = "18:00", Hours = 2, Steps = 0, Status = 0, ManagerMail = manager, WaitingFor = manager, Reason = note };
            // Used for vacations and missions. A vacation spans five days (day to day + 4) with
            // times "+0000" to "+2400", and any other type is one day from "+0900" to "+1100".
            // Only when waitingFor is given does it wait for that account instead of the manager
            // and carry a one-byte attachment named report.pdf.
            var vm = new AzureVacations
            {
                Type = type, LeaveType = leaveType, Employee = employee.PostalCode, EmployeeName = employee.DisplayName, EmployeeMail = employee.Mail, MadeBy = employee.DisplayName, Department = employee.Department, Plant = site,
                ManagerMail = manager, WaitingFor = waitingFor ?? manager, Status = 0, Steps = 0, Posted = 0, LeaveCode = 0, Notes = note, Replacement = "Hany Youssef", Year = day.Year, DateMade = DateTime.Now,
                FromDate = day, ToDate = type == "V" ? day.AddDays(4) : day, FromTime = type == "V" ? "+0000" : "+0900", ToTime = type == "V" ? "+2400" : "+1100",
                Name = waitingFor == null ? null : "report.pdf", Data = waitingFor == null ? null : new byte[] { 1 }
            };
            // V and M share the vacation body, and O and L share the overtime one. P sends a shift
            // change with the note in Notes, and every other type sends a penalty issued against
            // HR code 20003 with the note in Reason.
            var reply = await (type switch
            {
                "V" => hr.AddVacationRequestAsync(vm),
                "M" => hr.AddMissionRequestAsync(vm),
                "O" => hr.AddOvertimeRequestAsync(ol),
                "L" => PermissionManger.DefaultManager.AddPermissionRequestAsync(ol),
                "P" => hr.AddChangingShiftRequestAsync(new AzureChangingShift { Employee = employee.PostalCode, EmployeeName = employee.DisplayName, EmployeeMail = employee.Mail, ManagerMail = manager, Department = employee.Department, Notes = note, FromDate = day, ToDate = day, Site = site, WaitingFor = manager, DateMade = DateTime.Now, PlanType = "Exceptional", Status = "Pending", GroupName = "7-A" }),
                _ => hr.AddPenaltyRequestAsync(new AzurePenalty { Employee = "20003", IssueFrom = employee.DisplayName, IssueTo = "Hany Youssef", EmployeeMail = "20003", Value = "1 Day", ManagerMail = manager, Department = employee.Department, Reason = note, ReasobType = "0", CreateDate = DateTime.Now, IssueDate = day, Site = site, WaitingFor = manager, Status = "Pending" }),
            });
            // Lower-casing lets any capitalisation of the reply pass. A reply without the phrase
            // fails the test before any page is opened.
            Assert.Contains("saved successfully", reply.ToLower());
            return note;
        }

        // Signs in as the manager and opens the waiting requests from the HR menu, once loaded.
        static WaitingRequestViewModel OpenInbox(string mail)
        {
            TestApp.SignIn(mail);
            var menu = (SampleListViewModelBase)TestApp.OpenMenu("StringHRM").BindingContext;
            // The entry is picked by its icon key, and Single fails unless exactly one entry has
            // it.
            Host.Invoke(() => menu.SampleSelected(menu.Samples.Single(s => s.ImageIconKey == "WaitingRequestIcon")));
            // The inbox counts as ready once its view model is bound, the vacation list is set and
            // loading has finished. A failed wait fails the test.
            Assert.True(Host.WaitFor(() => Host.CurrentPage.BindingContext is WaitingRequestViewModel vm && vm.VacationList != null && !vm.IsBusy));
            return (WaitingRequestViewModel)Host.CurrentPage.BindingContext;
        }

        /// <summary>
        /// A depth-first, pre-order search of the logical tree. It returns the element itself if it
        /// is a T that passes match (a null match accepts any T), else the first hit among its
        /// children in order, else null. For a page holding a grid with two buttons,
        /// Find&lt;Button&gt;(page) returns the first button.
        /// </summary>
        static T Find<T>(Element element, Func<T, bool> match = null) where T : Element =>
            element is T found && (match == null || match(found)) ? found : ((IElementController)element).LogicalChildren.Select(e => Find(e, match)).FirstOrDefault(e => e != null);

        // Taps the request with this note under the tab and returns the page it opens, with its details loaded.
        static Page Tap(int tab, string note)
        {
            Host.Invoke(() =>
            {
                // The tab index is the list's position in the TabControl: 0 vacations, 1 missions,
                // 2 overtime, 3 permissions, 4 penalties, 5 shift changes.
                var list = (ListView)Find<TabControl>(Host.CurrentPage).Tabs[tab].Content;
                // The row index is that of the first item whose Notes equals the note.
                list.NotifyRowTapped(((IList<MyRequestModel>)list.ItemsSource).ToList().FindIndex(r => r.Notes == note));
            });
            // The current page is read only after it is no longer the inbox; otherwise page would
            // be the inbox itself.
            Assert.True(Host.WaitFor(() => !(Host.CurrentPage is WaitingRequestsPage)));
            var page = Host.CurrentPage;
            // A details page counts as loaded when its view model holds the request it shows.
            // UpdateRequestViewModel is ready with either of its two request properties, and any
            // other binding context counts as ready at once.
            Assert.True(Host.WaitFor(() => page.BindingContext switch
            {
                UpdateRequestViewModel vm => vm.Request != null || vm.OPRequest != null,
                UpdateMedicalVacationRequestViewModel vm => vm.Request != null,
                UpdateEditMissionRequestViewModel vm => vm.Mission != null,
                _ => true
            }));
            return page;
        }

        /// <summary>
        /// Flattens the six lists into one sequence, used both to count every waiting request and
        /// to check that a note is gone from every tab.
        /// </summary>
        static IEnumerable<MyRequestModel> All(WaitingRequestViewModel inbox) => new[] { inbox.VacationList, inbox.MissionList, inbox.OvertimeList, inbox.PermissionList, inbox.PenaltiesList, inbox.ChangingShifList }.SelectMany(list => list);

        // Presses the button; the page closes and the waiting requests, loaded again, no longer hold the one with this note.
        static void Press(Element page, string button, WaitingRequestViewModel inbox, string note)
        {
            // The button is matched by its text, which comes from AppResources and so follows the
            // current resource culture.
            Host.Invoke(() => Find<Button>(page, b => b.Text == button).SendClicked());
            // Back on the inbox, no popup still open, loading finished and the note in none of the
            // tabs: together these mean the inbox was loaded again without the request.
            Assert.True(Host.WaitFor(() => Host.CurrentPage is WaitingRequestsPage && PopupNavigation.Instance.PopupStack.Count == 0 && !inbox.IsBusy && !All(inbox).Any(r => r.Notes == note)));
        }

        [Fact]
        public async Task EachWaitingRequestIsUnderItsTabAndOpensItsPage()
        {
            // The array order is the tab order, because the loop below passes each pair's position
            // as the tab index.
            var types = new[] { ("V", typeof(UpdateVacationRequestPage)), ("M", typeof(UpdateMissionRequestPage)), ("O", typeof(UpdateOvertimeRequestPage)), ("L", typeof(UpdatePermissionRequestPage)), ("PN", typeof(UpdatePenaltiesRequestPage)), ("P", typeof(UpdateChangingShiftRequestPage)) };
            var notes = new List<string>();
            foreach (var (type, _) in types)
            {
                // Missions are sent as "Hours". leaveType only reaches the vacation body, so the
                // other types ignore it.
                notes.Add(await Submit(type, type == "M" ? "Hours" : "Annual Vacation"));
            }
            var inbox = OpenInbox(Tarek);
            for (int tab = 0; tab < types.Length; tab++)
            {
                var list = (ListView)Find<TabControl>(Host.CurrentPage).Tabs[tab].Content;
                // Each tab's item template must build a WatingRequestItemTemplate view.
                Assert.IsType<WatingRequestItemTemplate>(Host.Invoke(() => ((ViewCell)list.ItemTemplate.CreateContent()).View));
                Assert.IsType(types[tab].Item2, Tap(tab, notes[tab]));
                // Going back and waiting for loading to finish keeps the next tap from reading a
                // list that is still being reloaded.
                Host.Back();
                Assert.True(Host.WaitFor(() => Host.CurrentPage is WaitingRequestsPage && !inbox.IsBusy));
            }
        }

        [Fact]
        public async Task AcceptingMovesTheRequestOnAndOutOfTheList()
        {
            var note = await Submit("O");
            var inbox = OpenInbox(Tarek);
            // The serial is read before accepting, since the row leaves the list once it is
            // decided.
            var serial = inbox.OvertimeList.Single(r => r.Notes == note).serial;
            Press(Tap(2, note), AppResources.ButtonAccept, inbox, note);
            var stored = await HrManger.DefaultManager.GetOvertimePermissionDetailsAsync(serial);
            // Submit sends Status 0 and Steps 0, so one accept gives Status 1 and Steps 1. Joining
            // the three values into one string checks them in one assertion.
            Assert.Equal("1 1 Approved", $"{stored.Status} {stored.Steps} {stored.StatusText}");
        }

        [Fact]
        public async Task RejectingAVacationStoresTheReason()
        {
            var note = await Submit("V");
            var inbox = OpenInbox(Tarek);
            var serial = inbox.VacationList.Single(r => r.Notes == note).serial;
            var page = Tap(0, note);
            // Reject does not decide at once. It opens RejectionReasonPopup, which the next line
            // waits for on top of the popup stack.
            Host.Invoke(() => Find<Button>(page, b => b.Text == AppResources.ButtonReject).SendClicked());
            Assert.True(Host.WaitFor(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is RejectionReasonPopup));
            var popup = PopupNavigation.Instance.PopupStack.Last();
            Host.Invoke(() => popup.FindByName<Editor>("reasonEditor").Text = "Too busy this week");
            // Press is given the popup, since the submit button is there, and it still waits for
            // the inbox to lose the request.
            Press(popup, AppResources.ButtonSubmit, inbox, note);
            // What the employee's EditVacationRequestPage loads and shows.
            var stored = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(serial);
            // Status 2 means rejected. WaitingFor then holds the rejecting manager's display name,
            // not a mail.
            Assert.Equal("2 Too busy this week Tarek Nabil", $"{stored.Status} {stored.RejectionReason} {stored.WaitingFor}");
        }

        [Fact]
        public async Task AMedicalEndDateIsStoredAsEntered()
        {
            // Passing waitingFor makes the request wait for that account and carry an attachment.
            // Submit sets the end date to day + 4.
            var note = await Submit("V", "Medical Vacation", waitingFor: "medical.reviewer@company.example");
            var inbox = OpenInbox("medical.reviewer@company.example");
            var serial = inbox.VacationList.Single(r => r.Notes == note).serial;
            var page = Tap(0, note);
            var end = DateTime.Today.AddDays(2);
            // The first DatePicker in tree order is set to today + 2, replacing the submitted end.
            Host.Invoke(() => Find<DatePicker>(page).Date = end);
            Host.Answer("Yes");
            Press(page, AppResources.ButtonAccept, inbox, note);
            var stored = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(serial);
            // Only the date part is compared, and it must be the date entered, not the day + 4
            // that was sent.
            Assert.Equal((1, end), (stored.Status, stored.ToDate.Value.Date));
        }

        [Fact]
        public async Task EditedMissionTimesAreStoredAsEnteredAndTheMissionOpensAgain()
        {
            var note = await Submit("M", "Hours", Karim, "HQ", "mona.adel@company.example");
            var inbox = OpenInbox("mona.adel@company.example");
            // The row is kept so the mission can be reopened after it has left the list.
            var request = inbox.MissionList.Single(r => r.Notes == note);
            var page = Tap(1, note);
            var vm = (UpdateEditMissionRequestViewModel)page.BindingContext;
            Host.Invoke(() => (vm.FromTime, vm.ToTime) = (new TimeSpan(10, 15, 0), new TimeSpan(12, 45, 0)));
            Press(page, AppResources.ButtonAccept, inbox, note);
            var stored = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(request.serial);
            // Times are stored as "+" followed by hours and minutes, the same form Submit sends:
            // 10:15 becomes "+1015" and 12:45 becomes "+1245".
            Assert.Equal("1 +1015 +1245", $"{stored.Status} {stored.FromTime} {stored.ToTime}");

            // The page is opened again with the row taken before accepting. Its view model must
            // read "+1015" back as 10:15, so the format converts both ways.
            Host.Run(() => Host.CurrentPage.Navigation.PushAsync(new UpdateEditMissionRequestPage(request)));
            var again = (UpdateEditMissionRequestViewModel)Host.CurrentPage.BindingContext;
            Assert.True(Host.WaitFor(() => again.Mission != null));
            Assert.Equal((new TimeSpan(10, 15, 0), new TimeSpan(12, 45, 0)), (again.FromTime, again.ToTime));
        }

        // Once Tarek accepts Omar's 3 annual days, and rejects another request, the balance page and the form show 3 days less.
        [Fact]
        public async Task AnAcceptedVacationTakesItsDaysFromTheBalanceARejectedOneNone()
        {
            // This request is sent first and rejected later, and it must not change the balance.
            var rejected = await Submit("V");
            TestApp.SignIn(Omar.Mail);
            var form = (VacationRequestViewModel)BalanceTimesheetHseTests.OpenHr("PageTitleVacationRequest").BindingContext;
            Assert.True(Host.WaitFor(() => form.VacationList != null));
            // The form's balance is a string: with 21 days, left is "18". The vacation below runs
            // from today to today + 2, which is three days counting both ends.
            var (left, note) = ((int.Parse(form.AnnualBalance) - 3).ToString(), "Trip " + Guid.NewGuid());
            Host.Invoke(() =>
            {
                form.SelectedVacation = form.VacationList.Single(v => v.Value == "Annual Vacation");
                (form.FromDate, form.ToDate, form.Note, form.ReplacementEmployee) = (DateTime.Today, DateTime.Today.AddDays(2), note, "Hany Youssef");
                form.OnSubmitRequestCommand.Execute(null);
            });
            Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage));

            var inbox = OpenInbox(Tarek);
            Press(Tap(0, note), AppResources.ButtonAccept, inbox, note);
            // The other request is rejected directly through HrManger with status 2 and a reason.
            // Its row is still in the reloaded list, since only the accepted one left it.
            Assert.Contains("saved successfully", (await HrManger.DefaultManager.UpdateVacationRequestAsync(inbox.VacationList.Single(r => r.Notes == rejected).serial, 2, 0, "Too busy this week")).ToLower());

            TestApp.SignIn(Omar.Mail);
            var balance = (VacationBalanceViewModel)BalanceTimesheetHseTests.OpenHr("PageTitleMyVacationsBalance").BindingContext;
            // The balance page loads asynchronously, so it is polled until it shows the expected
            // value.
            Assert.True(Host.WaitFor(() => balance.AnnualBalance == left));
            form = (VacationRequestViewModel)BalanceTimesheetHseTests.OpenHr("PageTitleVacationRequest").BindingContext;
            Assert.True(Host.WaitFor(() => form.VacationList != null && form.AnnualBalance == left));
        }

        [Fact]
        public async Task TheBadgeShowsTheNumberStillWaiting()
        {
            var note = await Submit("V");
            var inbox = OpenInbox(Tarek);
            // Counted once loading has finished, across all six tabs.
            var count = All(inbox).Count();
            Assert.True(Host.WaitFor(() => ShortcutBadger.Count == count));
            Press(Tap(0, note), AppResources.ButtonAccept, inbox, note);
            // Press has already waited for the reload, so the count can be read without waiting.
            Assert.Equal(count - 1, All(inbox).Count());
            Assert.True(Host.WaitFor(() => ShortcutBadger.Count == count - 1));
            Host.Back();
            // The menu entry's WaitingRequestCount is a string and must also show one fewer.
            Assert.True(Host.WaitFor(() => Host.CurrentPage.BindingContext is SamplesCategoryViewModel menu
                && menu.Samples.Single(s => s.ImageIconKey == "WaitingRequestIcon").WaitingRequestCount == (count - 1).ToString()));
        }
    }
}

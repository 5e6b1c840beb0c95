// The request forms, opened from the HR menu, filled through their views and submitted to HrServer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using pelbeVo.Resx;
using Rg.Plugins.Popup.Services;
using UXDivers.Grial;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Each test drives a form only through its views, found by type and tree order. It then reads
    /// back what was stored through HrManger, finding the request by a note made unique with a
    /// GUID.
    /// </summary>
    public class RequestFormTests
    {
        const string Omar = "omar.hassan@company.example";
        /// <summary>
        /// The popup text starts with this when a form has been sent; validation messages do not.
        /// </summary>
        const string Submitted = "Your request has been submitted successfully!";
        // A day with seeded attendance for Omar and Karim.
        static readonly DateTime AttendanceDay = new DateTime(2026, 12, 8);

        /// <summary>
        /// A pre-order enumeration of an element and all its logical descendants. The index-based
        /// picks below rely on this tree order.
        /// </summary>
        static IEnumerable<Element> All(Element e) => new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(All));

        /// <summary>
        /// The list is built inside Host.Invoke, so the tree is walked there rather than when the
        /// caller enumerates.
        /// </summary>
        static List<T> Views<T>(Element root) => Host.Invoke(() => All(root).OfType<T>().ToList());

        // Signs in, taps HR on the home page, then the form's entry, as the user does.
        static T Open<T>(string mail, string nameKey) where T : Page
        {
            TestApp.SignIn(mail);
            // Pops every popup still open so that the menu taps below reach the page.
            Host.Run(async () =>
            {
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                    await PopupNavigation.Instance.PopAsync();
            });
            // Entries are found by their translated names, so the lookup follows the current
            // language.
            Tap(Translator.Current["StringHRM"]);
            // The home page is a SamplesListPage too, and IsHomePage being false tells the HR list
            // apart from it.
            Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage p && !((SampleListViewModelBase)p.BindingContext).IsHomePage));
            Tap(Translator.Current[nameKey]);
            Assert.True(Host.WaitFor(() => Host.CurrentPage is T));
            return (T)Host.CurrentPage;
        }

        static void Tap(string name) => Host.Invoke(() =>
        {
            var list = (SampleListViewModelBase)Host.CurrentPage.BindingContext;
            // Single fails unless exactly one entry has this name.
            list.SampleSelected(list.Samples.Single(s => s.Name == name));
        });

        // Taps the form's submit button (its last) and returns the text of the popup that answers.
        static string Submit(Page page)
        {
            // The submit button is the last Button in tree order.
            Host.Invoke(() => ((IButtonController)Views<Button>(page).Last()).SendClicked());
            Assert.True(Host.WaitFor(() => PopupNavigation.Instance.PopupStack.Count > 0));
            // The body label is read before the popup closes, so validation messages are returned
            // as well as the success text.
            var text = Host.Invoke(() => PopupNavigation.Instance.PopupStack.Last().FindByName<Label>("BodyLbL").Text);
            // Closing the popup leaves the page ready for another submit in the same test.
            Host.Run(() => PopupNavigation.Instance.PopAsync());
            return text;
        }

        static void Fill(Page page, string reason, params DateTime[] dates) => Host.Invoke(() =>
        {
            // The form has exactly one Editor, for the reason or note. Dates go to the DatePickers
            // in tree order, the first being the start and the second the end; with no dates the
            // pickers keep their values.
            Views<Editor>(page).Single().Text = reason;
            for (var i = 0; i < dates.Length; i++)
                Views<DatePicker>(page)[i].Date = dates[i];
        });

        static void Pick(Page page, int picker, Func<object, bool> item) => Host.Invoke(() =>
        {
            var p = Views<Picker>(page)[picker];
            // The item must match exactly one entry of the picker's items. The picker index counts
            // pickers in tree order.
            p.SelectedItem = p.ItemsSource.Cast<object>().Single(item);
        });

        [Fact]
        public async Task MedicalVacationIsStoredWithReplacementAndAttachment()
        {
            var file = Path.Combine(Path.GetTempPath(), "sick-note.pdf");
            // Five bytes are written to a temporary sick-note.pdf, and the test later checks that
            // they come back unchanged.
            File.WriteAllBytes(file, new byte[] { 37, 80, 68, 70, 7 });
            // The variable is set before attaching and cleared once the file name shows, so later
            // tests do not attach this file.
            Environment.SetEnvironmentVariable("PELBEVO_PICK_FILE", file);
            var page = Open<VacationRequestPage>(Omar, "PageTitleVacationRequest");
            var vm = (VacationRequestViewModel)page.BindingContext;
            Assert.True(Host.WaitFor(() => vm.VacationList != null));
            var note = "Flu " + Guid.NewGuid();
            var day = DateTime.Today.AddDays(3);
            Pick(page, 0, v => ((Values)v).Value == "Medical Vacation");
            Fill(page, note, day, day.AddDays(1));

            // Focusing the replacement entry opens the list; the tapped name comes back into the form.
            Host.Invoke(() => Views<Entry>(page).Single().SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is ReplacementEmployeePage));
            Host.Invoke(() =>
            {
                var list = Views<ListView>(Host.CurrentPage).Single();
                list.NotifyRowTapped(list.ItemsSource.Cast<Values>().ToList().FindIndex(v => v.Value == "Hany Youssef"));
            });
            Assert.True(Host.WaitFor(() => Host.CurrentPage == page && vm.ReplacementEmployee == "Hany Youssef"));
            // The attach button is found by its command, not by its position.
            Host.Invoke(() => ((IButtonController)Views<Button>(page).First(b => b.Command == vm.OnAttachFileCommand)).SendClicked());
            Assert.True(Host.WaitFor(() => vm.Filename == "sick-note.pdf"));
            Environment.SetEnvironmentVariable("PELBEVO_PICK_FILE", null);

            Assert.StartsWith(Submitted, Submit(page));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage));
            // GetMyRequestAsync lists the signed-in employee's requests. The serial found by note
            // then loads the full details.
            var mine = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == note);
            var stored = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(mine.serial);
            // A medical vacation waits for the medical reviewer, not the employee's manager.
            Assert.Equal(("V", "Medical Vacation", "Hany Youssef", "medical.reviewer@company.example"), (stored.Type, stored.LeaveType, stored.Replacement, stored.WaitingFor));
            Assert.Equal((day, day.AddDays(1)), (stored.FromDate.Value.Date, stored.ToDate.Value.Date));
            Assert.Equal("sick-note.pdf", stored.Name);
            // The attachment's bytes come back exactly as written.
            Assert.Equal(new byte[] { 37, 80, 68, 70, 7 }, stored.Data);
        }

        [Fact]
        public async Task HoursMissionIsStoredWithItsTimes()
        {
            var page = Open<MissionRequestPage>(Omar, "PageTitleMissionRequest");
            var reason = "Supplier visit " + Guid.NewGuid();
            Pick(page, 0, m => (string)m == AppResources.StringHoursMission);
            // No date is given, so the mission keeps the form's date, which the check below
            // expects to be today.
            Fill(page, reason);
            Host.Invoke(() =>
            {
                // The first TimePicker is the start and the second the end.
                Views<TimePicker>(page)[0].Time = new TimeSpan(10, 0, 0);
                Views<TimePicker>(page)[1].Time = new TimeSpan(12, 30, 0);
            });

            Assert.StartsWith(Submitted, Submit(page));
            var stored = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == reason);
            // Times are stored as "+" followed by hours and minutes: 10:00 becomes "+1000" and
            // 12:30 becomes "+1230".
            Assert.Equal(("M", "Hours", "+1000", "+1230", DateTime.Today), (stored.Type, stored.LeaveType, stored.FromTime, stored.ToTime, stored.FromDate.Value.Date));
        }

        [Fact]
        public async Task OvertimeTakesItsHoursFromAttendance()
        {
            var page = Open<OvertimeRequestPage>("karim.fathy@company.example", "PageTitleOvertimeRequest");
            var vm = (OverTimeRequestViewModel)page.BindingContext;
            // Filling starts only once the page has finished loading.
            Assert.True(Host.WaitFor(() => vm.IsPageLoaded));
            var reason = "Month-end closing " + Guid.NewGuid();
            Fill(page, reason, AttendanceDay);
            Pick(page, 0, t => (string)t == AppResources.StringAfter);
            // Karim left at 19:00 that day; HQ's shift ends at 17:00.
            Assert.True(Host.WaitFor(() => vm.Hours == 2 && !vm.IsBusy));

            Assert.StartsWith(Submitted, Submit(page));
            var mine = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == reason);
            var stored = await HrManger.DefaultManager.GetOvertimePermissionDetailsAsync(mine.serial);
            // Overtime times are stored as "hh:mm", unlike the "+hhmm" of missions. Here they run
            // from the shift end at 17:00 to the clock-out at 19:00, which is 2 hours.
            Assert.Equal(("O", "After", "17:00", "19:00", 2.0, AttendanceDay), (stored.Type, stored.RequestType, stored.FromTime, stored.ToTime, stored.Hours.Value, stored.Date.Value.Date));
        }

        [Fact]
        public async Task PermissionTakesItsHoursFromAttendance()
        {
            var page = Open<PermissionRequestPage>(Omar, "PageTitlePermissionRequest");
            var vm = (PermissionRequestViewModel)page.BindingContext;
            Assert.True(Host.WaitFor(() => !vm.IsBusy));
            var reason = "Fog on the road " + Guid.NewGuid();
            Fill(page, reason, AttendanceDay);
            Pick(page, 0, t => (string)t == AppResources.StringFogLate);
            // Omar came at 08:15 that day; Sadat's shift starts at 08:00.
            Assert.True(Host.WaitFor(() => vm.Hours == 0.25 && !vm.IsBusy));

            Assert.StartsWith(Submitted, Submit(page));
            var mine = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == reason);
            var stored = await HrManger.DefaultManager.GetOvertimePermissionDetailsAsync(mine.serial);
            // The picker shows a resource text, but the stored type is "Fog Late". From 08:00 to
            // 08:15 is 15 minutes, which is 0.25 hours.
            Assert.Equal(("L", "Fog Late", "08:00", "08:15", 0.25, AttendanceDay), (stored.Type, stored.RequestType, stored.FromTime, stored.ToTime, stored.Hours.Value, stored.Date.Value.Date));
        }

        [Fact]
        public async Task ShiftChangeIsStoredWithItsGroup()
        {
            var page = Open<ChangingShiftRequestPage>(Omar, "PageTitleChangingShiftRequest");
            var reason = "Family matter " + Guid.NewGuid();
            var day = DateTime.Today.AddDays(2);
            // The second picker holds the groups. Group "B" is stored in LeaveType as "7-B".
            Pick(page, 1, g => ((Group)g).Name == "B");
            Fill(page, reason, day);

            Assert.StartsWith(Submitted, Submit(page));
            var stored = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == reason);
            // The shift change waits for the employee's manager, identified by mail.
            Assert.Equal(("P", "7-B", day, "tarek.nabil@company.example"), (stored.Type, stored.LeaveType, stored.FromDate.Value.Date, stored.WaitingFor));
        }

        [Fact]
        public async Task PenaltyFindsTheEmployeeByHrCodeAndWaitsForTheManager()
        {
            var page = Open<PenaltiesRequestPage>("tarek.nabil@company.example", "PageTitlePenaltiesRequest");
            var vm = (PenalitiesRequestViewModel)page.BindingContext;
            var reason = "Safety rule broken " + Guid.NewGuid();
            // Types an HR code into the only Entry and presses the first button, which looks the
            // employee up.
            void Find(string code) => Host.Invoke(() =>
            {
                Views<Entry>(page).Single().Text = code;
                ((IButtonController)Views<Button>(page).First()).SendClicked();
            });
            Find("20002");
            // The lookup fills IssueName with the employee's Arabic name.
            Assert.True(Host.WaitFor(() => vm.IssueName == "عمر حسن"));
            Pick(page, 0, v => ((Group)v).Name == "1 Day");
            Fill(page, reason);

            // A code changed after the lookup is not sent with the name found before.
            Host.Invoke(() => Views<Entry>(page).Single().Text = "20003");
            // The send is refused because the code changed after the lookup. The Single below
            // confirms that this attempt stored nothing with this reason.
            Assert.DoesNotContain(Submitted, Submit(page));
            Find("20002");
            // A second lookup for the original code sets IssueEmp again before the form is
            // submitted.
            Assert.True(Host.WaitFor(() => vm.IssueEmp != null));
            Assert.StartsWith(Submitted, Submit(page));
            // The penalty is read back from the waiting list of another account, not the issuer's.
            TestApp.SignIn("mona.adel@company.example");
            var stored = (await HrManger.DefaultManager.GetWaitingPenaltiesRequestAsync()).Single(r => r.Notes == reason);
            // The picker showed "1 Day", but LeaveType holds "1". MadeBy is the issuing manager's
            // display name.
            Assert.Equal(("20002", "عمر حسن", "1", "Tarek Nabil"), (stored.Employee, stored.EmployeeName, stored.LeaveType, stored.MadeBy));
        }

        [Fact]
        public async Task VacationWithoutTypeWithReversedDatesOrOverTheBalanceIsNotSent()
        {
            var page = Open<VacationRequestPage>(Omar, "PageTitleVacationRequest");
            var vm = (VacationRequestViewModel)page.BindingContext;
            Assert.True(Host.WaitFor(() => vm.VacationList != null));
            var note = "Trip " + Guid.NewGuid();
            // No type is picked, and the start (today + 5) is after the end (today + 2). The type
            // message comes first.
            Fill(page, note, DateTime.Today.AddDays(5), DateTime.Today.AddDays(2));
            Assert.StartsWith("Please select vacation type!", Submit(page));

            Pick(page, 0, v => ((Values)v).Value == "Annual Vacation");
            // With a type picked, the reversed dates are the next check to fail.
            Assert.StartsWith("The vacation start date must not be after its end date!", Submit(page));
            // Both ends are days taken: the balance plus one day is too many.
            Fill(page, note, DateTime.Today, DateTime.Today.AddDays(int.Parse(vm.AnnualBalance)));
            // With a balance of 21, today to today + 21 is 22 days, one more than the balance.
            Assert.StartsWith("You do not have enough balance for this vacation!", Submit(page));
            // Every refusal leaves the form open.
            Assert.Same(page, Host.CurrentPage);
            // None of the three attempts stored a request with this note.
            Assert.DoesNotContain(await HrManger.DefaultManager.GetMyRequestAsync(), r => r.Notes == note);
        }
    }
}

// The vacation balance, the timesheet of a chosen range with its totals, and the HSE reports waiting for evaluation.
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using UXDivers.Grial;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Drives the HR menu's pages as a signed-in employee would, through Host, which runs actions
    /// on the UI side and polls conditions until they hold or time out. OpenHr picks a menu entry
    /// by its translated name and returns the page that replaces the menu. Open taps a row of the
    /// waiting HSE list by the report's position and returns once the evaluation view model carries
    /// that report. The timesheet fact picks date ranges through the page's two pickers and reads
    /// back rows and totals. The HSE fact evaluates one report and finishes another with
    /// procedures, then reads both back through HrManger.
    /// </summary>
    public class BalanceTimesheetHseTests
    {
        // Opens the HR menu's entry with this name key and returns its page.
        internal static Page OpenHr(string nameKey)
        {
            // The entry is matched on Translator.Current[nameKey], the text shown in the current
            // language, and Single throws unless exactly one entry matches.
            var menu = (SampleListViewModelBase)TestApp.OpenMenu("StringHRM").BindingContext;
            // The page is captured before the tap so the wait ends only when navigation has
            // replaced it, not while the menu is still current.
            var before = Host.CurrentPage;
            Host.Invoke(() => menu.SampleSelected(menu.Samples.Single(s => s.Name == Translator.Current[nameKey])));
            Assert.True(Host.WaitFor(() => Host.CurrentPage != before));
            return Host.CurrentPage;
        }

        // Taps the waiting report and returns its page's view model once the details are loaded.
        static EvaluateHSERequestViewModel Open(Page list, long reportId)
        {
            // The row index is the report's position in HseRequestList, which the ListView shows
            // in the same order, so the report must already be listed when this runs.
            Host.Invoke(() => ((Grid)((ContentPage)list).Content).Children.OfType<ListView>().Single()
                .NotifyRowTapped(((WaitingHSERequestViewModel)list.BindingContext).HseRequestList.ToList().FindIndex(r => r.reportId == reportId)));
            // Waiting on the loaded Report's id, and not only on the page type, keeps a page whose
            // details are still loading from being returned.
            Assert.True(Host.WaitFor(() => Host.CurrentPage.BindingContext is EvaluateHSERequestViewModel vm && vm.Report?.reportId == reportId));
            return (EvaluateHSERequestViewModel)Host.CurrentPage.BindingContext;
        }

        [Fact]
        public void BalancePageShowsTheSeededBalances()
        {
            TestApp.SignIn("karim.fathy@company.example");
            var vm = (VacationBalanceViewModel)OpenHr("PageTitleMyVacationsBalance").BindingContext;
            Assert.True(Host.WaitFor(() => vm.AnnualBalance == "15" && vm.CasualBalance == "6"));
        }

        [Fact]
        public void TimesheetListsTheRowsOfTheChosenRangeWithTheirTotals()
        {
            TestApp.SignIn("karim.fathy@company.example");
            var page = OpenHr("PageTitleTimesheet");
            var vm = (TimeSheetViewModel)page.BindingContext;
            // The first load counts as finished only when the view model is idle and the sync
            // indicator grid is hidden, allowing up to 15000 ms.
            Assert.True(Host.WaitFor(() => !vm.IsBusy && !page.FindByName<Grid>("syncIndicatorGrid").IsVisible, 15000));
            void Choose(int from, int to) => Host.Invoke(() =>
            {
                var pickers = page.FindByName<Grid>("calendarStack").Children.OfType<DatePicker>().ToList();
                pickers[1].Date = new DateTime(2026, 11, to);
                pickers[0].Date = new DateTime(2026, 11, from);
            });
            Choose(15, 17);
            // Waiting for the first row's day to be 15 tells the reload for days 15 to 17 apart
            // from whatever was shown before.
            Assert.True(Host.WaitFor(() => !vm.IsBusy && vm.TimesheetList?.First().Date.Day == 15));
            Assert.Equal(new[] { 15, 16, 17 }, vm.TimesheetList.Select(r => r.Date.Day));
            // Four totals are expected, in order 25, 0.5, 0 and 1.5, and the dateList grid must
            // draw one child for each of them.
            Assert.Equal(new[] { 25m, 0.5m, 0m, 1.5m }, vm.TotalTimesheetList.Select(t => t.Value));
            Assert.Equal(4, Host.Invoke(() => page.FindByName<GridView>("dateList").Children.Count));

            // A range without rows shows none, not the rows of the range before.
            Choose(1, 2);
            // A count of 0 after choosing days 1 to 2 shows the rows of 15 to 17 were replaced,
            // not kept.
            Assert.True(Host.WaitFor(() => !vm.IsBusy && vm.TimesheetList?.Count == 0));

            // On a device whose dates read day.month.year the same range comes back.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                Choose(15, 16);
                // Two rows, for days 15 and 16, show the chosen range is still read correctly
                // while the default culture is de-DE.
                Assert.True(Host.WaitFor(() => !vm.IsBusy && vm.TimesheetList?.Count == 2));
            }
            finally
            {
                // Resetting to null restores the default culture for new threads, so later facts
                // don't run under de-DE.
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
        }

        [Fact]
        public async Task HseReportIsEvaluatedAndFinishedWithProcedures()
        {
            TestApp.SignIn("hany.youssef@company.example");
            var list = OpenHr("PageTitleWaitingEvaluation");
            var waiting = (WaitingHSERequestViewModel)list.BindingContext;
            // Report 1 must be loaded before Open taps it, since the tap goes by its position in
            // the list.
            Assert.True(Host.WaitFor(() => waiting.HseRequestList?.Any(r => r.reportId == 1) == true));

            var evaluate = Open(list, 1);
            Host.Invoke(() => evaluate.OnEvaluateCommand.Execute(null));
            // Evaluating returns to the list page, and report 1 must no longer be listed.
            Assert.True(Host.WaitFor(() => Host.CurrentPage == list && waiting.HseRequestList.All(r => r.reportId != 1)));
            var report = await HrManger.DefaultManager.GetHseRequestDetailsAsync(1);
            // The stored report now waits for the next reviewer and records the evaluating user as
            // its HSE engineer.
            Assert.Equal(("tarek.nabil@company.example", "Hany Youssef"), (report.waitingFor, report.HSE_engineer));

            var finish = Open(list, 3);
            // Report 3 is already at the procedure step, so its page offers procedures and the
            // finish command.
            Assert.True(finish.IsProcedureStep);
            Host.Invoke(() =>
            {
                // Responsible is set once before both adds, and each add takes the Procedure text
                // current at that moment.
                finish.Procedure = "Clear the exit";
                finish.Responsible = "Omar Hassan";
                finish.OnAddProcedureCommand.Execute(null);
                finish.Procedure = "Check the exits weekly";
                finish.OnAddProcedureCommand.Execute(null);
                finish.OnFinishCommand.Execute(null);
            });
            Assert.True(Host.WaitFor(() => Host.CurrentPage == list && waiting.HseRequestList.All(r => r.reportId != 3)));
            report = await HrManger.DefaultManager.GetHseRequestDetailsAsync(3);
            // An empty waitingFor shows the finished report waits on no one, and its procedures
            // are stored in the order they were added.
            Assert.Equal("", report.waitingFor);
            Assert.Equal(new[] { "Clear the exit", "Check the exits weekly" }, report.hSEProcedure.Select(p => p.HSE_Procedure));
        }
    }
}

/*
 * Loads timesheet rows for a date range from HrManger.DefaultManager and sums four per-row
 * measures into a short totals list for display. Changing either date reruns the load through
 * OnGetTimeSheetCommand, so the command must exist before any date is assigned. Each load replaces
 * both collections with new ones, which raises change notifications for the bound properties.
 * IsBusy is raised around the service call, and the most recently built instance is kept in a
 * static property.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
    public class TimeSheetViewModel : ObservableObject
    {
        private bool _isBusy;
        private DateTime _fromDate;
        private DateTime _toDate;
        private ObservableCollection<TimesheetModel> _timeSheetList;
        // Set from the start: TimesheetPage hides its loading shim only once its totals list has a source.
        private ObservableCollection<TimesheetValueModel> _totalTimeSheetList = new ObservableCollection<TimesheetValueModel>();

        public ICommand OnGetTimeSheetCommand { get; private set; }

        public TimeSheetViewModel()
            : base(true)
        {
            // The command is created first because the FromDate and ToDate setters execute it, and
            // assigning a date before this would dereference a null command.
            OnGetTimeSheetCommand = new Command(async () => await LoadTimeSheet());
            // FromDate is set while ToDate is still DateTime.MinValue, so the load this triggers
            // stops at the range check. The load that fetches rows comes from the ToDate
            // assignment below, covering seven days back up to now.
            FromDate = DateTime.Now.AddDays(-7);
            ToDate = DateTime.Now;
            // Both loads have already been started by this point, and each new instance overwrites
            // Instance.
            Instance = this;
        }

        // TimesheetPage's admin view: the service serves only the employee's own timesheet, so it
        // loads the same rows, and approval and filtering have no call to make (their commands
        // stay unset).
        public TimeSheetViewModel(bool isAdminView)
            : this()
        {
        }

        public static TimeSheetViewModel Instance { get; private set; }
        public ICommand ApprovalCommand { get; }
        public ICommand FilterCommand { get; }
        public string SearchText { get; set; }
        public string FilterType { get; set; }
        // The page's calendar reads its dates here: the rows of the chosen range, loaded again.
        public TimeSheetViewModel CalenderModel => this;
        /// <summary>
        /// Reruns the load for the current range without changing either date.
        /// </summary>
        public void GetDates() => OnGetTimeSheetCommand.Execute(null);

        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }
        /// <summary>
        /// Every assignment starts a load, even one that leaves the value unchanged, because the
        /// setter ignores the result of SetProperty.
        /// </summary>
        public DateTime FromDate { get => _fromDate; set { SetProperty(ref _fromDate, value); OnGetTimeSheetCommand.Execute(null); } }
        public DateTime ToDate { get => _toDate; set { SetProperty(ref _toDate, value); OnGetTimeSheetCommand.Execute(null); } }
        public ObservableCollection<TimesheetModel> TimesheetList { get => _timeSheetList; set => SetProperty(ref _timeSheetList, value); }
        public ObservableCollection<TimesheetValueModel> TotalTimesheetList { get => _totalTimeSheetList; set => SetProperty(ref _totalTimeSheetList, value); }

        public async Task LoadTimeSheet()
        {
            try
            {
                // Only the date parts are compared, so a same-day range such as From 09:00 and To
                // 08:00 still loads. A reversed range returns without touching the lists or
                // IsBusy.
                if (FromDate.Date > ToDate.Date)
                    return;
                IsBusy = true;
                var timeSheetList = await HrManger.DefaultManager.GetMyTimeSheetAsync
                    (FromDate, ToDate);
                // An empty or null result clears the previous rows and totals.
                if (timeSheetList != null && timeSheetList?.Count > 0)
                {
                    // New collections are assigned here rather than clearing the old ones, so
                    // bindings see a property change and the totals of repeated loads do not
                    // stack.
                    TimesheetList = new ObservableCollection<TimesheetModel>();
                    TotalTimesheetList = new ObservableCollection<TimesheetValueModel>();
                    decimal totalWorkHours = 0, totalOvertime = 0, totalLateComes = 0, totalEarlyLeaves = 0;

                    foreach (var item in timeSheetList)
                    {
                        TimesheetList.Add(item);

                        // The sums are decimals. For example, rows with WorkHoursD 8 and 7.5 give
                        // a work-hours total of 15.5.
                        totalWorkHours += item.WorkHoursD;
                        totalOvertime += item.OvertimeD;
                        totalLateComes += item.LateComeD;
                        totalEarlyLeaves += item.EarlyLeaveD;
                    }

                    // The four totals are added in a fixed order: work hours, late come, early
                    // leave, overtime. This differs from the order they were summed in, and the
                    // labels come from the resource strings.
                    TotalTimesheetList.Add(new TimesheetValueModel()
                    {
                        Name = Resx.AppResources.StringWorkHours,
                        Value = totalWorkHours
                    });
                    TotalTimesheetList.Add(new TimesheetValueModel()
                    {
                        Name = Resx.AppResources.StringLateCome,
                        Value = totalLateComes
                    });
                    TotalTimesheetList.Add(new TimesheetValueModel()
                    {
                        Name = Resx.AppResources.StringEarlyLeave,
                        Value = totalEarlyLeaves
                    });
                    TotalTimesheetList.Add(new TimesheetValueModel()
                    {
                        Name = Resx.AppResources.StringOvertime,
                        Value = totalOvertime
                    });
                }
                else
                {
                    TimesheetList = new ObservableCollection<TimesheetModel>();
                    TotalTimesheetList = new ObservableCollection<TimesheetValueModel>();
                }
                
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // On failure the message is only written to the console and IsBusy is reset. The
                // lists keep what they held, which may be partly filled if the exception came
                // while adding rows.
                Console.WriteLine(ex.Message);
                IsBusy = false;
            }
        }
    }

    /// <summary>
    /// One labelled total built by LoadTimeSheet, pairing a localized name with a decimal sum.
    /// </summary>
    public class TimesheetValueModel
    {
        public string Name { get; set; }
        public decimal Value { get; set; }
    }
}

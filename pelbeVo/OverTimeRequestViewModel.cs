/*
 * Backs an overtime request form: it fills in defaults and the employee's details, keeps Hours in
 * step with the chosen dates and times, and sends the request to the HR service. Sites other than
 * "HQ" (IsSadateSite) compute Hours locally in CalculateHourse from the dates and times. HQ
 * instead asks the permissions service for hours and times through LoadOvertimeAtt, which the
 * SelectedOverTime and FromDate setters start only once IsPageLoaded is set. One constructor
 * submits a new request through SubmitRequest. The other preloads a rejected request and resends
 * it through ReSubmitRequest, which updates the Overtime object that LoadData created with the
 * rejected request's serial.
 */
using pelbeVo.Resx;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelbeVo
{
    public class OverTimeRequestViewModel : ObservableObject
    {
        /// <summary>
        /// Request record sent to the HR service. SubmitRequest replaces it with a new object,
        /// while ReSubmitRequest writes into the one LoadData creates for a rejected request, so
        /// that path needs it set first.
        /// </summary>
        private AzureLateOvertimes _overtime;
        private bool _isBusy = false;
        private bool _isPageLoaded = false;
        /// <summary>
        /// True for every site other than "HQ". It decides whether Hours is computed locally
        /// (CalculateHourse) or fetched from the service (LoadOvertimeAtt).
        /// </summary>
        private bool _isSadateSite = false;
        private string _hrCode;
        private string _name;
        private string _position;
        private string _department;
        private ObservableCollection<string> _overTimeList = null;
        private string _selectedOverTime = null;
        private DateTime _fromDate;
        private DateTime _toDate;
        private TimeSpan _fromTime;
        private TimeSpan _toTime;
        private TimeSpan _checkIn = TimeSpan.Zero;
        private TimeSpan _checkOut = TimeSpan.Zero;
        private double _hours = 0.0;
        private string _reason = null;
        /// <summary>
        /// Counts LoadOvertimeAtt calls. Each call keeps its own number and drops its reply if a
        /// newer call has started since, so only the latest lookup writes Hours and the times.
        /// </summary>
        private int _attendanceFetch;

        public ICommand OnSubmitRequestCommand { get; private set; }
        public ICommand OnGetAttendanceCommand { get; private set; }
        public ICommand OnLoadDataCommand { get; private set; }
        private INavigation _navigation { get; set; }

        /// <summary>
        /// Constructor for a new request, with submit wired to SubmitRequest. IsSadateSite stays at
        /// its initial false until LoadData sets it from the site.
        /// </summary>
        public OverTimeRequestViewModel(INavigation navigation) : base(true)
        {
            OnGetAttendanceCommand = new Command(async () => await LoadOvertimeAtt());
            _navigation = navigation;
            OnSubmitRequestCommand = new Command(async () => await SubmitRequest());
            OnLoadDataCommand = new Command(async () => await LoadData(null));
            // Execute starts the async LoadData without awaiting it, so the constructor returns
            // while loading is still in progress.
            OnLoadDataCommand.Execute(null);
        }

        /// <summary>
        /// Constructor for resending a request. LoadData(request) copies the request's values into
        /// the form and builds the Overtime object that ReSubmitRequest later fills in. The site
        /// flag is set here before loading starts, and LoadData sets it again.
        /// </summary>
        public OverTimeRequestViewModel(INavigation navigation, OvertimePermissionRequestModel request) : base(true)
        {
            if (UserSettings.Site == "HQ")
                IsSadateSite = false;
            else
                IsSadateSite = true;
            OnGetAttendanceCommand = new Command(async () => await LoadOvertimeAtt());
            _navigation = navigation;
            OnSubmitRequestCommand = new Command(async () => await ReSubmitRequest());
            OnLoadDataCommand = new Command(async () => await LoadData(request));
            OnLoadDataCommand.Execute(null);
        }

        #region Properties

        public AzureLateOvertimes Overtime
        {
            get
            { return _overtime; }
            set
            { SetProperty(ref _overtime, value); }
        }

        public bool IsBusy
        {
            get
            { return _isBusy; }
            set
            { SetProperty(ref _isBusy, value); }
        }

        public bool IsPageLoaded
        {
            get
            { return _isPageLoaded; }
            set
            { SetProperty(ref _isPageLoaded, value); }
        }

        public bool IsSadateSite
        {
            get
            { return _isSadateSite; }
            set
            { SetProperty(ref _isSadateSite, value); }
        }

        public string HrCode
        {
            get
            { return _hrCode; }
            set
            { SetProperty(ref _hrCode, value); }
        }

        public string Name
        {
            get
            { return _name; }
            set
            { SetProperty(ref _name, value); }
        }

        public string Position
        {
            get
            { return _position; }
            set
            { SetProperty(ref _position, value); }
        }

        public string Department
        {
            get
            { return _department; }
            set
            { SetProperty(ref _department, value); }
        }

        public ObservableCollection<string> OverTimeList
        {
            get
            { return _overTimeList; }
            set
            { SetProperty(ref _overTimeList, value); }
        }

        public string SelectedOverTime
        {
            get
            { return _selectedOverTime; }
            set
            {
                SetProperty(ref _selectedOverTime, value);
                // A non-empty type set after the page has loaded starts an attendance lookup.
                // Null, empty, or any value set while loading only updates the field.
                if (!string.IsNullOrEmpty(value))
                {
                    if (IsPageLoaded)
                    {
                        OnGetAttendanceCommand.Execute(null);
                    }
                }
            }
        }

        public DateTime FromDate
        {
            get
            { return _fromDate; }
            set
            {
                SetProperty(ref _fromDate, value);
                // Only FromDate starts a lookup, and only after loading. Changes to ToDate,
                // FromTime and ToTime never start one.
                if (IsPageLoaded)
                {
                    OnGetAttendanceCommand.Execute(null);
                }
                // Every date and time setter recalculates here, but CalculateHourse acts only on
                // non-HQ sites, so HQ keeps the fetched or restored Hours.
                CalculateHourse();
            }
        }

        public DateTime ToDate
        {
            get
            { return _toDate; }
            set
            { SetProperty(ref _toDate, value);
                CalculateHourse();
            }
        }

        public TimeSpan FromTime
        {
            get
            { return _fromTime; }
            set
            {
                SetProperty(ref _fromTime, value);
                CalculateHourse();
            }
        }

        public TimeSpan ToTime
        {
            get
            { return _toTime; }
            set
            {
                SetProperty(ref _toTime, value);
                CalculateHourse();
            }
        }

        public TimeSpan CheckIn
        {
            get
            { return _checkIn; }
            set
            { SetProperty(ref _checkIn, value); }
        }

        public TimeSpan CheckOut
        {
            get
            { return _checkOut; }
            set
            { SetProperty(ref _checkOut, value); }
        }

        public double Hours
        {
            get
            { return _hours; }
            set
            { SetProperty(ref _hours, value); }
        }

        public string Reason
        {
            get
            { return _reason; }
            set
            { SetProperty(ref _reason, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// HQ-only lookup. It sends the form's current values as a request record to the
        /// permissions service and takes back Hours, FromTime and ToTime. A null or unmatched
        /// SelectedOverTime is sent as "After". Any exception is swallowed, leaving any field not
        /// yet assigned as it was.
        /// </summary>
        public async Task LoadOvertimeAtt()
        {
            // The number is taken before the await and compared with the counter after it.
            var fetch = ++_attendanceFetch;
            try
            {
                if (!IsSadateSite)
                {
                    // The date sent is FromDate at midnight with a zero UTC offset; the time of
                    // day goes separately as hh:mm strings.
                    DateTimeOffset dateTimeOffset = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0, TimeSpan.Zero);
                    // ToDate is pinned to FromDate's date at midnight, so the submit checks
                    // compare start and end times on one day.
                    ToDate = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0);
                    AzureOvertimesPermissions permissions = new AzureOvertimesPermissions()
                    {
                        Plant = UserSettings.Site,
                        EmployeeName = App.Employee.DisplayName,
                        Employee = App.Employee.PostalCode,
                        EmployeeMail = App.Employee.Mail.ToLower(),
                        Type = "O",
                        RequestType = SelectedOverTime == AppResources.StringOffDay ? "OffDay" : SelectedOverTime == AppResources.StringWorkingDay ? "WorkingDay" : SelectedOverTime == AppResources.StringBefore ? "Before" : "After",
                        Year = dateTimeOffset.Year,
                        Date = dateTimeOffset,
                        FromTime = FromTime.ToString(@"hh\:mm"),
                        ToTime = ToTime.ToString(@"hh\:mm"),
                        Hours = Hours,
                        Steps = 0,
                        Status = 0,
                        ManagerMail = UserSettings.ManagerMail,
                        WaitingFor = UserSettings.ManagerMail,
                        ChangedBy = App.Employee.DisplayName,
                        ChangeDate = DateTime.Now,
                        Reason = Reason,
                        Department = App.Employee.Department
                    };
                    IsBusy = true;
                    var res = await PermissionManger.DefaultManager.GetEmployeeOvertimeAttAsync(permissions);
                    IsBusy = false;
                    // A newer call started while this one was waiting, so its reply wins. Example:
                    // calls 1 and 2 both start, call 1 returns after call 2 began, 1 != 2, so call
                    // 1 returns without writing.
                    if (fetch != _attendanceFetch)
                        return;
                    if (res != null)
                    {
                        // Missing hours become 0, which SubmitRequest refuses, and empty times
                        // become 00:00. A null reply leaves all three fields unchanged. If
                        // TimeSpan.Parse throws, it lands in the catch with Hours already written.
                        Hours = res.Hours == null ? 0 : (double)res.Hours;
                        FromTime = string.IsNullOrEmpty(res.FromTime) ? new TimeSpan() : TimeSpan.Parse(res.FromTime);
                        ToTime = string.IsNullOrEmpty(res.ToTime) ? new TimeSpan() : TimeSpan.Parse(res.ToTime);
                    }
                }
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Non-HQ only: Hours is the span from FromDate plus FromTime to ToDate plus ToTime, in
        /// fractional hours. Example: same day, 08:00 to 17:30 gives 9.5, and a ToTime earlier than
        /// FromTime gives a negative value. If building either DateTime throws, Hours keeps its
        /// previous value.
        /// </summary>
        private void CalculateHourse()
        {
            try
            {
                if (IsSadateSite)
                {
                    DateTime fromDate = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, FromTime.Hours, FromTime.Minutes, FromTime.Seconds);
                    DateTime toDate = new DateTime(ToDate.Date.Year, ToDate.Date.Month, ToDate.Date.Day, ToTime.Hours, ToTime.Minutes, ToTime.Seconds);
                    Hours = (toDate - fromDate).TotalHours;
                }
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Fills the form with the site flag, default dates, 08:00–17:00 times, the site's type
        /// list and the employee's details, then lays any rejected request over the defaults. It
        /// runs while IsPageLoaded is false, so none of these assignments starts a lookup. On a
        /// non-HQ site the setter order ends at 9 hours: the last step, ToTime = 17:00, computes
        /// today 08:00 to today 17:00.
        /// </summary>
        private async Task LoadData(OvertimePermissionRequestModel rejectedRequest)
        {
            try
            {
                if (UserSettings.Site == "HQ")
                    IsSadateSite = false;
                else
                    IsSadateSite = true;
                FromDate = DateTime.Now;
                ToDate = DateTime.Now;
                FromTime = new TimeSpan(08, 00, 00);
                ToTime = new TimeSpan(17, 00, 00);
                // HQ offers After, Before and OffDay; other sites offer WorkingDay and OffDay.
                // These display strings are mapped back to request codes when a record is built.
                if (UserSettings.Site == "HQ")
                {
                    OverTimeList = new ObservableCollection<string>();
                    OverTimeList.Add(AppResources.StringAfter);
                    OverTimeList.Add(AppResources.StringBefore);
                    OverTimeList.Add(AppResources.StringOffDay);
                }
                else
                {
                    OverTimeList = new ObservableCollection<string>();
                    OverTimeList.Add(AppResources.StringWorkingDay);
                    OverTimeList.Add(AppResources.StringOffDay);
                }
                // Left-to-right layouts show the English name, department and position, and other
                // layouts show the Ar fields. HrCode is the same either way.
                if (CultureSettings.LayoutDirectionService.LayoutDirection == LayoutDirection.LeftToRight)
                {
                    HrCode = App.Employee.PostalCode;
                    Name = App.Employee.DisplayName;
                    Department = App.Employee.Department;
                    Position = App.Employee.JobTitle;
                }
                else
                {
                    HrCode = App.Employee.PostalCode;
                    Name = App.Employee.ArName;
                    Department = App.Employee.ArDepartment;
                    Position = App.Employee.ArPosition;
                }
                if (rejectedRequest != null)
                {
                    // Carries the rejected request's serial; ReSubmitRequest fills the remaining
                    // fields of this same object.
                    Overtime = new AzureLateOvertimes();
                    Overtime.serial = rejectedRequest.serial;
                    // Maps the stored code back to a display string. On HQ any code other than
                    // After or Before shows as OffDay; elsewhere any code other than OffDay shows
                    // as WorkingDay.
                    if (UserSettings.Site == "HQ")
                        SelectedOverTime = rejectedRequest.RequestType == "After" ? AppResources.StringAfter : rejectedRequest.RequestType == "Before" ? AppResources.StringBefore : AppResources.StringOffDay;
                    else
                        SelectedOverTime = rejectedRequest.RequestType == "OffDay" ? AppResources.StringOffDay : AppResources.StringWorkingDay;
                    // Date and Hours are read with .Value, so a null in either throws. The catch
                    // below swallows it and IsPageLoaded stays false, so later edits never start a
                    // lookup.
                    FromDate = rejectedRequest.Date.Value.Date;
                    // ToDate is the request date plus its hours: 3 hours gives 03:00 of the same
                    // day, and 30 hours gives the next day. CalculateHourse and the submit checks
                    // use only its date part.
                    ToDate = rejectedRequest.Date.Value.Date.AddHours(rejectedRequest.Hours.Value);
                    Reason = rejectedRequest.Reason;
                    FromTime = TimeSpan.Parse(rejectedRequest.FromTime);
                    // On non-HQ sites this setter recomputes Hours from the restored dates and
                    // times rather than taking the stored value.
                    ToTime = TimeSpan.Parse(rejectedRequest.ToTime);
                    // HQ hours come from the rejected request until a lookup replaces them.
                    if (!IsSadateSite)
                        Hours = rejectedRequest.Hours.Value;
                }
                // Setter-triggered lookups stay off for three more seconds, so changes to
                // SelectedOverTime or FromDate in that window only update the fields.
                await Task.Delay(TimeSpan.FromSeconds(3));
                IsPageLoaded = true;
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Checks the form in order: type, nonzero Hours, start not after end, end not in the
        /// future, then reason. It stops at the first failure with a bilingual dialog, otherwise it
        /// sends a new record with Status 0 and Steps 0.
        /// </summary>
        public async Task SubmitRequest()
        {
            int error = 0;
            try
            {
                if (SelectedOverTime == null || string.IsNullOrEmpty(SelectedOverTime))
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select overtime type!" + Environment.NewLine + "برجاء إختيار نوع الأضافى!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                // Start and end join each date with the hour and minute, dropping seconds.
                // Example: today 08:00–17:00 submitted at 16:00 gives an end later than now, so
                // the request is refused.
                DateTime start = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, FromTime.Hours, FromTime.Minutes, 0);
                DateTime end = new DateTime(ToDate.Year, ToDate.Month, ToDate.Day, ToTime.Hours, ToTime.Minutes, 0);
                // Hours of exactly 0 is refused. This covers an HQ lookup that returned no hours
                // and equal start and end on other sites.
                if (Hours == 0)
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Invalid overtime time!" + Environment.NewLine + "الوقت الإضافي غير صالح!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                else if (start > end)
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The end time of the overtime must be greater than the start time!" + Environment.NewLine + "يجب أن يكون وقت انتهاء الأضافى أكبر من وقت البدء!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                else if (end > DateTime.Now)
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You are not eligible to submit this request before its date!" + Environment.NewLine + "لست مؤهلاً لتقديم هذا الطلب قبل تاريخه!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                else if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                DateTimeOffset dateTimeOffset = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0, TimeSpan.Zero);
                // RequestType turns the display string back into a code; anything that is not
                // OffDay, WorkingDay or Before becomes "After".
                Overtime = new AzureLateOvertimes()
                {
                    Plant = UserSettings.Site,
                    EmployeeName = App.Employee.DisplayName,
                    Employee = App.Employee.PostalCode,
                    EmployeeMail = App.Employee.Mail.ToLower(),
                    Type = "O",
                    RequestType = SelectedOverTime == AppResources.StringOffDay ? "OffDay" : SelectedOverTime == AppResources.StringWorkingDay ? "WorkingDay" : SelectedOverTime == AppResources.StringBefore ? "Before" : "After",
                    Year = dateTimeOffset.Year,
                    Date = dateTimeOffset,
                    FromTime = FromTime.ToString(@"hh\:mm"),
                    ToTime = ToTime.ToString(@"hh\:mm"),
                    Hours = Hours,
                    Steps = 0,
                    Status = 0,
                    ManagerMail = UserSettings.ManagerMail,
                    WaitingFor = UserSettings.ManagerMail,
                    ChangedBy = App.Employee.DisplayName,
                    ChangeDate = DateTime.Now,
                    Reason = Reason,
                    Department = App.Employee.Department
                };
                IsBusy = true;
                var res = await HrManger.DefaultManager.AddOvertimeRequestAsync(Overtime);
                IsBusy = false;
                // Success is recognised only by the reply containing "saved successfully",
                // ignoring case; it then closes the page. Any other reply is shown to the user as
                // is, and a null reply throws on ToLower and ends in the generic failure dialog.
                if (res.ToLower().Contains("saved successfully"))
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    await _navigation.PopAsync();
                    return;
                }
                SimpleDialogNoTitleInverse replyDialog = new SimpleDialogNoTitleInverse("pelbeVo", res);
                await PopupNavigation.Instance.PushAsync(replyDialog, true);
            }
            catch
            {
                // Any exception, from a dialog push to the service call, leads to the generic
                // dialog below. IsBusy is reset there because the throw may have skipped the reset
                // above.
                error = 1;
            }
            if (error == 1)
            {
                IsBusy = false;
                SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog, true);
            }
        }

        /// <summary>
        /// Resends a rejected request. It runs the same checks as SubmitRequest except the nonzero
        /// Hours check, then overwrites the fields of the Overtime object that LoadData created,
        /// keeping its serial. If Overtime is null because no rejected request was loaded, the
        /// first assignment throws and the generic failure dialog appears.
        /// </summary>
        public async Task ReSubmitRequest()
        {
            int error = 0;
            try
            {
                if (SelectedOverTime == null || string.IsNullOrEmpty(SelectedOverTime))
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select overtime type!" + Environment.NewLine + "برجاء إختيار نوع الأضافى!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                DateTime start = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, FromTime.Hours, FromTime.Minutes, 0);
                DateTime end = new DateTime(ToDate.Year, ToDate.Month, ToDate.Day, ToTime.Hours, ToTime.Minutes, 0);
                if (start > end)
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The end time of the overtime must be greater than the start time!" + Environment.NewLine + "يجب أن يكون وقت انتهاء الأضافى أكبر من وقت البدء!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                else if (end > DateTime.Now)
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You are not eligible to submit this request before its date!" + Environment.NewLine + "لست مؤهلاً لتقديم هذا الطلب قبل تاريخه!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                else if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                DateTimeOffset dateTimeOffset = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0, TimeSpan.Zero);
                Overtime.Plant = UserSettings.Site;
                Overtime.EmployeeName = App.Employee.DisplayName;
                Overtime.Employee = App.Employee.PostalCode;
                Overtime.EmployeeMail = App.Employee.Mail.ToLower();
                Overtime.Type = "O";
                Overtime.RequestType = SelectedOverTime == AppResources.StringOffDay ? "OffDay" : SelectedOverTime == AppResources.StringWorkingDay ? "WorkingDay" : SelectedOverTime == AppResources.StringBefore ? "Before" : "After";
                Overtime.Year = dateTimeOffset.Year;
                Overtime.Date = dateTimeOffset;
                Overtime.FromTime = FromTime.ToString(@"hh\:mm");
                Overtime.ToTime = ToTime.ToString(@"hh\:mm");
                Overtime.Hours = Hours;
                Overtime.Steps = 0;
                // Status is 2 here and 0 for a new request. Steps goes back to 0, and WaitingFor
                // goes back to the manager from UserSettings.
                Overtime.Status = 2;
                Overtime.ManagerMail = UserSettings.ManagerMail;
                Overtime.WaitingFor = UserSettings.ManagerMail;
                Overtime.ChangedBy = App.Employee.DisplayName;
                Overtime.ChangeDate = DateTime.Now;
                Overtime.Reason = Reason;
                Overtime.Department = App.Employee.Department;
                IsBusy = true;
                var res = await HrManger.DefaultManager.AddOvertimeRequestAsync(Overtime);
                IsBusy = false;
                if (res.ToLower().Contains("saved successfully"))
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    await _navigation.PopAsync();
                    return;
                }
                SimpleDialogNoTitleInverse replyDialog = new SimpleDialogNoTitleInverse("pelbeVo", res);
                await PopupNavigation.Instance.PushAsync(replyDialog, true);
            }
            catch
            {
                error = 1;
            }
            if (error == 1)
            {
                IsBusy = false;
                SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog, true);
            }
        }

        #endregion Methods
    }
}

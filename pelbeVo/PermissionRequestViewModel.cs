/*
 * Backs a page where the signed-in employee asks for a late or leave permission, either as a new
 * request or as a resubmission of a rejected one, depending on which constructor is used. LoadData
 * fills the profile fields from App.Employee, offers request types by UserSettings.Site, and
 * copies a rejected request's values. Changing FromDate or SelectedPermission re-runs
 * GetAttendance, which asks PermissionManger for that day's attendance and overwrites FromTime,
 * ToTime and Hours. The submit command validates the form, builds or updates an AzureLateOvertimes
 * record and sends it, closing the page on success. IsBusy is raised around each server call, and
 * _attendanceFetch numbers the fetches so only the newest one applies its result.
 */
using System;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using pelbeVo;
using Xamarin.Forms;
using pelbeVo.Resx;
using UXDivers.Grial;

namespace pelbeVo
{
    public class PermissionRequestViewModel : ObservableObject
    {

        /// <summary>
        /// Record sent to the server. For a resubmission, LoadData seeds it with only the rejected
        /// request's serial and ReSubmitRequest fills in the rest; SubmitRequest replaces it with a
        /// new instance.
        /// </summary>
        private AzureLateOvertimes _permission;
        private bool _isBusy;

        private string _hrCode;
        private string _name;
        private string _position;
        private string _department;
        private ObservableCollection<string> _permissionList;
        private string _selectedPermission;
        private DateTime _fromDate;
        private TimeSpan _fromTime;
        private TimeSpan _toTime;
        private string _checkIn;
        private string _checkOut;
        private double _hours;
        private string _reason;
        /// <summary>
        /// Counts attendance fetches started so far; each GetAttendance call keeps its own number
        /// and drops its result if a newer fetch began while it awaited.
        /// </summary>
        private int _attendanceFetch;


        public ICommand OnSubmitRequestCommand { get; private set; }
        public ICommand OnGetAttendanceCommand { get; private set; }


        INavigation _navigation { get; set; }


        /// <summary>
        /// New request: the submit command creates a fresh record. The commands are created before
        /// LoadData because LoadData's FromDate assignment runs OnGetAttendanceCommand through the
        /// setter.
        /// </summary>
        public PermissionRequestViewModel(INavigation navigation) : base(true)
        {
            _navigation = navigation;

            OnSubmitRequestCommand = new Command(async () => await SubmitRequest());

            OnGetAttendanceCommand = new Command(async () => await GetAttendance());

            LoadData(null);

            // This starts another fetch after the one triggered by FromDate inside LoadData; the
            // counter lets only this later one apply its result.
            OnGetAttendanceCommand.Execute(null);
        }

        /// <summary>
        /// Resubmission: request is the rejected request whose serial and values are loaded, and
        /// the submit command updates that record instead of building a new one.
        /// </summary>
        public PermissionRequestViewModel(INavigation navigation, OvertimePermissionRequestModel request) : base(true)
        {
            _navigation = navigation;

            OnSubmitRequestCommand = new Command(async () => await ReSubmitRequest());

            OnGetAttendanceCommand = new Command(async () => await GetAttendance());

            LoadData(request);

            OnGetAttendanceCommand.Execute(null);
        }

        public AzureLateOvertimes Permission
        {
            get => _permission;
            set => SetProperty(ref _permission, value);
        }

        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }

        public string HrCode { get => _hrCode; set => SetProperty(ref _hrCode, value); }
        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public string Position { get => _position; set => SetProperty(ref _position, value); }
        public string Department { get => _department; set => SetProperty(ref _department, value); }
        public ObservableCollection<string> PermissionList { get => _permissionList; set => SetProperty(ref _permissionList, value); }
        public string SelectedPermission
        {
            get => _selectedPermission;
            set
            {
                SetProperty(ref _selectedPermission, value);
                // The type is part of the attendance query, so each change starts a new fetch.
                OnGetAttendanceCommand.Execute(null);
            }
        }
        public DateTime FromDate
        {
            get => _fromDate;
            set
            {
                SetProperty(ref _fromDate, value);
                // The day decides which attendance is fetched, so each change starts a new fetch.
                OnGetAttendanceCommand.Execute(null);
            }
        }
        public TimeSpan FromTime { get => _fromTime; set => SetProperty(ref _fromTime, value); }
        public TimeSpan ToTime { get => _toTime; set => SetProperty(ref _toTime, value); }

        public string CheckIn { get => _checkIn; set => SetProperty(ref _checkIn, value); }
        public string CheckOut { get => _checkOut; set => SetProperty(ref _checkOut, value); }

        public double Hours { get => _hours; set => SetProperty(ref _hours, value); }
        public string Reason { get => _reason; set => SetProperty(ref _reason, value); }

        /// <summary>
        /// Fills the defaults, the request-type choices and the profile fields, then overlays a
        /// rejected request's values when one is given (null for a new request).
        /// </summary>
        private void LoadData(OvertimePermissionRequestModel rejectedRequest)
        {
            // Setting FromDate starts an attendance fetch, and its result replaces these 08:00 and
            // 17:00 defaults whenever the day is not in the future.
            FromDate = DateTime.Now;
            FromTime = new TimeSpan(08,00, 00);
            ToTime = new TimeSpan(17, 00, 00);

            PermissionList = new ObservableCollection<string>();
            // HQ offers late or leave; any other site offers fog or accident late. RequestType
            // strings are later derived by comparing against these same resource texts.
            if (UserSettings.Site == "HQ")
            {
                PermissionList.Add(AppResources.StringLateRequest);
                PermissionList.Add(AppResources.StringLeaveRequest);
            }
            else
            {
                PermissionList.Add(AppResources.StringFogLate);
                PermissionList.Add(AppResources.StringAccidentLate);
            }


            // Left-to-right layouts show the English profile fields, others the Arabic ones;
            // HrCode comes from PostalCode either way.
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
                // Only serial is carried into Permission here, so the record ReSubmitRequest sends
                // keeps the rejected request's serial.
                Permission = new AzureLateOvertimes()
                {
                    serial = rejectedRequest.serial,
                };
                if (UserSettings.Site == "HQ")
                {
                    // At HQ any stored type other than "Late" maps to leave; at other sites any
                    // type other than "Fog Late" maps to accident late.
                    if (rejectedRequest.RequestType == "Late")
                        SelectedPermission = AppResources.StringLateRequest;
                    else
                        SelectedPermission = AppResources.StringLeaveRequest;
                }
                else
                {
                    if (rejectedRequest.RequestType == "Fog Late")
                        SelectedPermission = AppResources.StringFogLate;
                    else
                        SelectedPermission = AppResources.StringAccidentLate;
                }
                // Date must have a value, and FromTime and ToTime must parse as TimeSpan text such
                // as "08:30", or the constructor throws. The SelectedPermission and FromDate
                // assignments have already started fetches, and if those complete after this point
                // they replace FromTime, ToTime and Hours.
                FromDate = rejectedRequest.Date.Value.Date;
                Reason = rejectedRequest.Reason;
                FromTime = TimeSpan.Parse(rejectedRequest.FromTime);
                ToTime = TimeSpan.Parse(rejectedRequest.ToTime);
            }
        }

        /// <summary>
        /// Queries the server for the employee's attendance on FromDate using a request-shaped
        /// record, then copies the returned times and hours into the form.
        /// </summary>
        public async Task GetAttendance()
        {
            // The counter is incremented before any await, so a later call always holds a higher
            // number than one still in flight.
            var fetch = ++_attendanceFetch;
            // Future days have no attendance, so the times are then left as they are.
            // FromDate.Date is midnight, so today always passes this check.
            if (FromDate.Date <= DateTime.Now)
            {
                // Midnight of the picked calendar day with zero offset, regardless of the device's
                // time zone; for example, the 5th picked at 14:30 local time becomes the 5th at
                // 00:00 +00:00.
                var dateOfIssue = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 00, 00, 00, new TimeSpan(00, 00, 00));

                // RequestType turns the shown resource text into the stored type. At HQ an empty
                // or late selection gives "Late" and anything else "Leave"; at other sites empty
                // or fog gives "Fog Late" and anything else "Accident Late". Times are sent as
                // "hh:mm", for example 08:05.
                var attendance = new AzureOvertimesPermissions()
                {
                    Plant = UserSettings.Site,
                    EmployeeName = App.Employee.DisplayName,
                    Employee = App.Employee.PostalCode,
                    EmployeeMail = App.Employee.Mail.ToLower(),
                    Type = "L",
                    RequestType = UserSettings.Site == "HQ" ? string.IsNullOrEmpty(SelectedPermission) ? "Late" : SelectedPermission == AppResources.StringLateRequest ? "Late" : "Leave" : string.IsNullOrEmpty(SelectedPermission) ? "Fog Late" : SelectedPermission == AppResources.StringFogLate ? "Fog Late" : "Accident Late",
                    Year = dateOfIssue.Year,
                    Date = dateOfIssue,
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

                // Every fetch clears IsBusy, stale or not, before the staleness check runs.
                IsBusy = true;
                var data = await PermissionManger.DefaultManager.GetEmployeeAttendanceAsync(attendance);
                IsBusy = false;
                // A newer fetch started during the await, for example because the user changed the
                // date; this result is discarded so the newer one wins.
                if (fetch != _attendanceFetch)
                    return;

                // A missing record resets both times and Hours to zero; an empty time or a null
                // Hours inside a record likewise becomes zero.
                if (data != null)
                {
                    FromTime = string.IsNullOrEmpty(data.FromTime) ? new TimeSpan(00, 00, 00) : TimeSpan.Parse(data.FromTime);
                    ToTime = string.IsNullOrEmpty(data.ToTime) ? new TimeSpan(00, 00, 00) : TimeSpan.Parse(data.ToTime);
                    Hours = data.Hours == null ? 00.00 : Convert.ToDouble(data.Hours);
                }
                else
                {
                    FromTime = new TimeSpan(00, 00, 00);
                    ToTime = new TimeSpan(00, 00, 00);
                    Hours = 00.00;
                }
            }
        }

        /// <summary>
        /// Validates in order (type chosen, start not after end, day not in the future, reason not
        /// blank), showing a bilingual popup and stopping at the first failure. It then sends a new
        /// record with Status 0. Exceptions from any step, the server call included, are caught and
        /// shown as a generic popup.
        /// </summary>
        public async Task SubmitRequest()
        {
            try
            {
                if (SelectedPermission == null || string.IsNullOrEmpty(SelectedPermission))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select permission type!" + Environment.NewLine + "برجاء إختيار نوع الأذن!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Only the hours and minutes of each time are used on the picked day. Equal times
                // pass, so 00:00 to 00:00 after an empty attendance result is accepted, while
                // 17:00 to 08:00 is rejected.
                var from = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, FromTime.Hours, FromTime.Minutes, 00);
                var to = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, ToTime.Hours, ToTime.Minutes, 00);

                if(from> to)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The end time of the permission must be greater than the start time!" + Environment.NewLine + "يجب أن يكون وقت انتهاء الأذن أكبر من وقت البدء!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // The backing field keeps whatever time of day it was set with and is compared
                // against the current moment, not just today's date.
                if (_fromDate > DateTime.Now)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You are not eligible to submit this request before its date!" + Environment.NewLine + "لست مؤهلاً لتقديم هذا الطلب قبل تاريخه!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // The whitespace check also covers null and empty text.
                if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);

                    return;
                }

                var dateOfIssue = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 00, 00, 00, new TimeSpan(00, 00, 00));

                Permission = new AzureLateOvertimes()
                {
                    Plant = UserSettings.Site,
                    EmployeeName = App.Employee.DisplayName,
                    Employee = App.Employee.PostalCode,
                    EmployeeMail = App.Employee.Mail.ToLower(),
                    Type = "L",
                    RequestType = UserSettings.Site == "HQ" ? string.IsNullOrEmpty(SelectedPermission) ? "Late" : SelectedPermission == AppResources.StringLateRequest ? "Late" : "Leave" : string.IsNullOrEmpty(SelectedPermission) ? "Fog Late" : SelectedPermission == AppResources.StringFogLate ? "Fog Late" : "Accident Late",
                    Year = dateOfIssue.Year,
                    Date = dateOfIssue,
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
                var response = await PermissionManger.DefaultManager.AddPermissionRequestAsync(Permission);
                IsBusy = false;
                // Success is recognised only when the response contains "saved successfully" in
                // any letter case; any other text is shown to the user as the message. A null
                // response throws here and reaches the catch.
                if (response.ToLower().Contains("saved successfully"))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);

                    // Closes this page after showing the confirmation.
                    await _navigation.PopAsync();
                }
                else
                {

                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);

                }

            }
            catch
            {
                // Clears IsBusy in case the failure happened during the server call.
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);

            }
        }

        /// <summary>
        /// Runs the same validation as SubmitRequest, but fills the Permission seeded by LoadData
        /// (keeping its serial) and sends it with Status 2. It needs the second constructor with a
        /// non-null request; otherwise Permission is null, the first assignment throws, and the
        /// catch shows the generic popup.
        /// </summary>
        public async Task ReSubmitRequest()
        {
            try
            {
                if (SelectedPermission == null || string.IsNullOrEmpty(SelectedPermission))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select permission type!" + Environment.NewLine + "برجاء إختيار نوع الأذن!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                var from = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, FromTime.Hours, FromTime.Minutes, 00);
                var to = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, ToTime.Hours, ToTime.Minutes, 00);

                if (from > to)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The end time of the permission must be greater than the start time!" + Environment.NewLine + "يجب أن يكون وقت انتهاء الأذن أكبر من وقت البدء!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (_fromDate > DateTime.Now)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You are not eligible to submit this request before its date!" + Environment.NewLine + "لست مؤهلاً لتقديم هذا الطلب قبل تاريخه!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);

                    return;
                }

                var dateOfIssue = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 00, 00, 00, new TimeSpan(00, 00, 00));


                Permission.Plant = UserSettings.Site;
                Permission.EmployeeName = App.Employee.DisplayName;
                Permission.Employee = App.Employee.PostalCode;
                Permission.EmployeeMail = App.Employee.Mail.ToLower();
                Permission.Type = "L";
                Permission.RequestType = UserSettings.Site == "HQ" ? string.IsNullOrEmpty(SelectedPermission) ? "Late" : SelectedPermission == AppResources.StringLateRequest ? "Late" : "Leave" : string.IsNullOrEmpty(SelectedPermission) ? "Fog Late" : SelectedPermission == AppResources.StringFogLate ? "Fog Late" : "Accident Late";
                Permission.Year = dateOfIssue.Year;
                Permission.Date = dateOfIssue;
                Permission.FromTime = FromTime.ToString(@"hh\:mm");
                Permission.ToTime = ToTime.ToString(@"hh\:mm");
                Permission.Hours = Hours;
                Permission.Steps = 0;
                // Besides the kept serial, Status 2 here instead of 0 is the only field value that
                // differs from SubmitRequest.
                Permission.Status = 2;
                Permission.ManagerMail = UserSettings.ManagerMail;
                Permission.WaitingFor = UserSettings.ManagerMail;
                Permission.ChangedBy = App.Employee.DisplayName;
                Permission.ChangeDate = DateTime.Now;
                Permission.Reason = Reason;
                Permission.Department = App.Employee.Department;


                IsBusy = true;
                var response = await PermissionManger.DefaultManager.AddPermissionRequestAsync(Permission);
                IsBusy = false;
                if (response.ToLower().Contains("saved successfully"))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);

                    await _navigation.PopAsync();
                }
                else
                {

                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);
                }

            }
            catch
            {
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(dialog);

            }
        }
    }
}

/*
 * Drives a form for requesting a work mission, either by hours or by days, for the signed-in
 * employee. One constructor starts a blank request bound to SubmitRequest. The other reloads a
 * rejected mission into the form and binds ReSubmitRequest, which fills the Mission object created
 * during that reload instead of making a new one. Both submit paths check the mission type, the
 * order of start and end, that the start date is not later than now, and that a reason is given.
 * They then fill an AzureVacations record of type M, send it through HrManger.DefaultManager and
 * report the reply in a popup. Times go to the server, and come back from it, as strings of the
 * form +HHmm.
 */
using pelbeVo.Resx;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace pelbeVo
{
    public class MissionRequestViewModel : ObservableObject
    {

        /// <summary>
        /// Set once in a constructor to run either SubmitRequest or ReSubmitRequest.
        /// </summary>
        public System.Windows.Input.ICommand OnSubmitRequestCommand { get; private set; }

        #region Data

        /// <summary>
        /// Record sent to the server. SubmitRequest creates a new one each time, while
        /// ReSubmitRequest fills the one LoadData created for a rejected mission, keeping its
        /// serial.
        /// </summary>
        private AzureVacations _mission;
        private bool _isBusy;
        private string _hrCode;
        private string _name;
        private string _position;
        private string _department;
        private ObservableCollection<string> _missionList;
        private string _selectedMission;
        private DateTime _fromDate;
        private DateTime _toDate;
        /// <summary>
        /// Time of day for each end. It is combined with FromDate or ToDate when the request is
        /// built, and only hours and minutes are used.
        /// </summary>
        private TimeSpan _fromTime;
        private TimeSpan _toTime;
        /// <summary>
        /// Driven by the SelectedMission setter. It is true only when the days mission type is
        /// selected.
        /// </summary>
        private bool _isDaysMission;
        private string _reason;

        #endregion Data

        #region Properties
        private INavigation _navigation { get; set; }



        public MissionRequestViewModel(INavigation navigation) : base(true)
        {

            _navigation = navigation;

            OnSubmitRequestCommand = new Command(async () => await SubmitRequest());


            // Passing null applies only the defaults, and no Mission object is created.
            LoadData(null);

        }

        public MissionRequestViewModel(INavigation navigation, VacationModel azureVacation) : base(true)
        {
            _navigation = navigation;
            OnSubmitRequestCommand = new Command(async () => await ReSubmitRequest());


            // LoadData creates Mission on this path. ReSubmitRequest relies on that because it
            // never creates one itself.
            LoadData(azureVacation);
        }



        public AzureVacations Mission
        {
            get { return _mission; }
            set
            {
                SetProperty(ref _mission, value);
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                SetProperty(ref _isBusy, value);
            }
        }

        public string HrCode
        {
            get { return _hrCode; }
            set
            {
                SetProperty(ref _hrCode, value);
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                SetProperty(ref _name, value);
            }
        }
        public string Position
        {
            get { return _position; }
            set
            {
                SetProperty(ref _position, value);
            }
        }
        public string Department
        {
            get { return _department; }
            set
            {
                SetProperty(ref _department, value);
            }
        }
        public ObservableCollection<string> MissionList
        {
            get { return _missionList; }
            set
            {
                SetProperty(ref _missionList, value);
            }
        }
        public string SelectedMission
        {
            get { return _selectedMission; }
            set
            {
                SetProperty(ref _selectedMission, value);
                // IsDaysMission is updated only for a non-empty value. Setting null or empty
                // leaves the previous flag unchanged.
                if (!string.IsNullOrEmpty(value))
                {
                    if (value == AppResources.StringDaysMission)
                    {
                        IsDaysMission = true;
                    }
                    else
                    {
                        IsDaysMission = false;
                    }
                }
            }
        }
        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                SetProperty(ref _fromDate, value);
            }
        }
        public DateTime ToDate
        {
            get { return _toDate; }
            set
            {
                SetProperty(ref _toDate, value);
            }
        }
        public TimeSpan FromTime
        {
            get { return _fromTime; }
            set
            {
                SetProperty(ref _fromTime, value);
            }
        }
        public TimeSpan ToTime
        {
            get { return _toTime; }
            set
            {
                SetProperty(ref _toTime, value);
            }
        }
        public bool IsDaysMission
        {
            get { return _isDaysMission; }
            set
            {
                SetProperty(ref _isDaysMission, value);
            }
        }
        public string Reason
        {
            get { return _reason; }
            set
            {
                SetProperty(ref _reason, value);
            }
        }
        #endregion Properties





        /// <summary>
        /// Sets the defaults, builds the mission type list and fills the employee fields, then
        /// overlays the rejected mission if one is given. The defaults are today for both dates and
        /// 08:00 to 17:00 for the times.
        /// </summary>
        private void LoadData(VacationModel rejecteMission)
        {


            FromDate = DateTime.Now;
            ToDate = DateTime.Now;
            FromTime = new TimeSpan(08, 0, 0);
            ToTime = new TimeSpan(17, 0, 0);
            MissionList = new ObservableCollection<string>();
            // The hours type is always offered. The days type is offered only when the configured
            // site is exactly HQ.
            MissionList.Add(AppResources.StringHoursMission);
            if(UserSettings.Site == "HQ")
            {
                MissionList.Add(AppResources.StringDaysMission);
            }
           
            

            // In a right-to-left layout the Arabic name, department and position are shown. The HR
            // code is the same either way.
            if (CultureSettings.LayoutDirectionService.LayoutDirection == UXDivers.Grial.LayoutDirection.LeftToRight)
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

            if(rejecteMission != null)
            {
                // A fresh record holding only the rejected serial. ReSubmitRequest fills in the
                // rest and sends it with this serial.
                Mission = new AzureVacations();
                Mission.serial = rejecteMission.serial;

                // Any LeaveType other than Days maps to the hours type. Assigning through the
                // property also updates IsDaysMission.
                SelectedMission = rejecteMission.LeaveType == "Days" ? AppResources.StringDaysMission:AppResources.StringHoursMission;
                // FromDate and ToDate must have values, or reading Value throws. Only the date
                // part is kept; the times come from FromTime and ToTime.
                FromDate = rejecteMission.FromDate.Value.Date;
                ToDate = rejecteMission.ToDate.Value.Date;

                Reason = rejecteMission.Notes;
                // Turns the stored +HHmm string back into a time. For +0830, Substring(1) gives
                // 0830, Insert(2, ":") gives 08:30, and TimeSpan.Parse yields 8 hours 30 minutes.
                // A null or shorter string throws, and since this runs from the constructor it is
                // not caught in this class.
                string from = rejecteMission.FromTime.Substring(1).Insert(2, ":");
                FromTime = TimeSpan.Parse(from);

                string to = rejecteMission.ToTime.Substring(1).Insert(2, ":");
                ToTime = TimeSpan.Parse(to);
            }
        }

        /// <summary>
        /// Validates the form, builds a new mission record with status 0 and sends it. The first
        /// failed check shows its English-then-Arabic message and returns without contacting the
        /// server.
        /// </summary>
        public async Task SubmitRequest()
        {
            try
            {
                if (SelectedMission == null || string.IsNullOrEmpty(SelectedMission))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select mission type!" + Environment.NewLine + "برجاء إختيار نوع المأمورية!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }
                // Builds each end from the picked date plus the hours and minutes of the picked
                // time, with seconds dropped and a zero offset. The wall-clock values are stored
                // as they are, with no conversion to UTC. E.g. the picked day with FromTime 08:30
                // gives 08:30 that day at +00:00.
                DateTimeOffset fromDate = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, FromTime.Hours, FromTime.Minutes, 0, new TimeSpan(0, 0, 0));
                DateTimeOffset toDate = new DateTimeOffset(ToDate.Year, ToDate.Month, ToDate.Day, ToTime.Hours, ToTime.Minutes, 0, new TimeSpan(0, 0, 0));

                // Only a start strictly after the end is rejected. An equal start and end pass.
                if (fromDate > toDate)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The end time of the mission must be greater than the start time!" + Environment.NewLine + "يجب أن يكون وقت انتهاء المهمة أكبر من وقت البدء!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;

                }

                // Compares the FromDate backing field, including any time part, with the current
                // moment. A day after today is rejected. Today passes, both for the default set at
                // load time and for a midnight date from a reload.
                if(_fromDate > DateTime.Now)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You are not eligible to submit this request before its date!" + Environment.NewLine + "لست مؤهلاً لتقديم هذا الطلب قبل تاريخه!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }
                // A reason made only of spaces is rejected, as is an empty or null one.
                if(string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }


                Mission = new AzureVacations();
                // For a time under one day, TimeSpan.ToString gives hh:mm:ss, so characters 0 to 1
                // are the hours and 3 to 4 the minutes. For example, 17:00:00 becomes +1700, the
                // form LoadData parses back.
                string fromTime = FromTime.ToString();
                string toTime = ToTime.ToString();

                Mission.FromTime = "+" + fromTime.Substring(0, 2) + fromTime.Substring(3, 2);
                Mission.ToTime = "+" + toTime.Substring(0, 2) + toTime.Substring(3, 2);
                // Identity and department use the left-to-right App.Employee values whatever the
                // layout. ToLower on a null mail or manager mail throws and is handled by the
                // catch.
                Mission.Employee = App.Employee.PostalCode;
                Mission.FromDate = fromDate;
                Mission.ToDate = toDate;
                Mission.Plant = UserSettings.Site;
                Mission.Notes = Reason;
                Mission.MadeBy = App.Employee.DisplayName;
                Mission.EmployeeName = App.Employee.DisplayName;
                Mission.EmployeeMail = App.Employee.Mail.ToLower();
                Mission.ManagerMail = UserSettings.ManagerMail.ToLower();




                // LeaveType is derived by comparing the shown type with the localized resource
                // string. Anything other than the days string is sent as Hours.
                if (SelectedMission == AppResources.StringDaysMission)
                {
                    Mission.LeaveType = "Days";
                }
                else
                {
                    Mission.LeaveType = "Hours";
                }
                // The request starts out waiting on the manager. InsteadDate is left at its
                // default value, and Posted, Steps and Status start at 0 with Type M.
                Mission.WaitingFor = UserSettings.ManagerMail.ToLower();
                Mission.DateMade = DateTime.Now;
                Mission.InsteadDate = default(DateTimeOffset);
                // Year follows the start date, so a mission running into a new year is filed under
                // the year it starts.
                Mission.Year = FromDate.Year;
                Mission.Posted = 0;
                Mission.Steps = 0;
                Mission.Type = "M";
                Mission.Status = 0;
                Mission.Department = App.Employee.Department;

                // IsBusy is raised only around the server call and lowered before any dialog is
                // shown.
                IsBusy = true;

                string result = await HrManger.DefaultManager.AddMissionRequestAsync(Mission);

                IsBusy = false;

                // Success is a case-insensitive match on saved successfully anywhere in the reply.
                // Any other reply is shown word for word and the page stays open. A null reply
                // throws on ToLower and ends in the catch.
                if(result.ToLower().Contains("saved successfully"))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    await _navigation.PopAsync();
                }
                else
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", result);
                    await PopupNavigation.Instance.PushAsync(dialog);
                }
            }
            catch (Exception x)
            {
                // Resets IsBusy in case the failure happened during the server call. Only the
                // generic message is shown.
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog);
            }
        }

        /// <summary>
        /// Needs Mission to have been created by LoadData from a rejected mission. With the blank
        /// constructor Mission is null, the first assignment throws and the generic failure dialog
        /// appears. The checks and messages match SubmitRequest.
        /// </summary>
        public async Task ReSubmitRequest()
        {
            try
            {
                if (SelectedMission == null || string.IsNullOrEmpty(SelectedMission))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select mission type!" + Environment.NewLine + "برجاء إختيار نوع المأمورية!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }
                DateTimeOffset fromDate = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, FromTime.Hours, FromTime.Minutes, 0, new TimeSpan(0, 0, 0));
                DateTimeOffset toDate = new DateTimeOffset(ToDate.Year, ToDate.Month, ToDate.Day, ToTime.Hours, ToTime.Minutes, 0, new TimeSpan(0, 0, 0));

                if (fromDate > toDate)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The end time of the mission must be greater than the start time!" + Environment.NewLine + "يجب أن يكون وقت انتهاء المهمة أكبر من وقت البدء!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;

                }

                if (_fromDate > DateTime.Now)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You are not eligible to submit this request before its date!" + Environment.NewLine + "لست مؤهلاً لتقديم هذا الطلب قبل تاريخه!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }
                if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }


                
                string fromTime = FromTime.ToString();
                string toTime = ToTime.ToString();

                // Fills the existing Mission in place, so the serial set by LoadData is kept.
                Mission.FromTime = "+" + fromTime.Substring(0, 2) + fromTime.Substring(3, 2);
                Mission.ToTime = "+" + toTime.Substring(0, 2) + toTime.Substring(3, 2);
                Mission.Employee = App.Employee.PostalCode;
                Mission.FromDate = fromDate;
                Mission.ToDate = toDate;
                Mission.Plant = UserSettings.Site;
                Mission.Notes = Reason;
                Mission.MadeBy = App.Employee.DisplayName;
                Mission.EmployeeName = App.Employee.DisplayName;
                Mission.EmployeeMail = App.Employee.Mail.ToLower();
                Mission.ManagerMail = UserSettings.ManagerMail.ToLower();




                if (SelectedMission == AppResources.StringDaysMission)
                {
                    Mission.LeaveType = "Days";
                }
                else
                {
                    Mission.LeaveType = "Hours";
                }
                Mission.WaitingFor = UserSettings.ManagerMail.ToLower();
                Mission.DateMade = DateTime.Now;
                Mission.InsteadDate = default(DateTimeOffset);
                Mission.Year = FromDate.Year;
                Mission.Posted = 0;
                Mission.Steps = 0;
                Mission.Type = "M";
                // Status is 2 here rather than the 0 used for a new submission. Every other field
                // is set as in SubmitRequest.
                Mission.Status = 2;
                Mission.Department = App.Employee.Department;

                IsBusy = true;

                // Sent through the same add call as a new mission, carrying the kept serial.
                string result = await HrManger.DefaultManager.AddMissionRequestAsync(Mission);

                IsBusy = false;

                if (result.ToLower().Contains("saved successfully"))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    await _navigation.PopAsync();
                }
                else
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", result);
                    await PopupNavigation.Instance.PushAsync(dialog);
                }
            }
            catch (Exception x)
            {
                // Resets IsBusy in case the failure happened during the server call, then shows
                // the generic message.
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog);
            }
        }
    }
}

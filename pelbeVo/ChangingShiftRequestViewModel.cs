/*
 * Drives a form for requesting an exceptional change of shift group for one day, for the signed-in
 * employee. One constructor starts a blank request bound to SubmitRequest. The other preloads a
 * rejected request and binds ReSubmitRequest, which sends the same record shape with the old
 * serial as ID. Both submit paths check type, group and reason in that order, build an
 * AzureChangingShift from App.Employee and UserSettings, send it through HrManger.DefaultManager
 * and report the reply in a popup dialog. The form shows employee fields that follow the layout
 * direction, but the record carries the left-to-right values in either case.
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
    public class ChangingShiftRequestViewModel : ObservableObject
    {
        /// <summary>
        /// Set once in a constructor to run SubmitRequest or ReSubmitRequest. The private setter
        /// keeps anything outside the class from replacing it.
        /// </summary>
        public System.Windows.Input.ICommand OnSubmitRequestCommand { get; private set; }

        #region Data

        /// <summary>
        /// Last record built for sending. It is replaced on every submit attempt that gets past
        /// validation.
        /// </summary>
        private AzureChangingShift _shift;
        private bool _isBusy;
        private string _hrCode;
        private string _name;
        private string _position;
        private string _department;
        /// <summary>
        /// Holds only the exceptional type. SelectedType is preset to it, so the type check in the
        /// submit methods passes unless the binding clears the selection.
        /// </summary>
        private ObservableCollection<string> _changingTypeList;
        private string _selectedType;
        /// <summary>
        /// Fixed set of four groups built in LoadData. Items are matched by Value when a rejected
        /// request is reloaded.
        /// </summary>
        private ObservableCollection<Group> _groupList;
        private Group _selectedGroup;
        /// <summary>
        /// Picked day. Only its year, month and day reach the request, where they become both
        /// FromDate and ToDate.
        /// </summary>
        private DateTime _date;
        private string _reason;

        #endregion Data

        #region Properties
        /// <summary>
        /// Used only to pop the page after a successful submission.
        /// </summary>
        private INavigation _navigation { get; set; }

        

        public ChangingShiftRequestViewModel(INavigation navigation) : base(true)
        {
            _navigation = navigation;

            // Any exception inside SubmitRequest is caught in its own try block, so none escapes
            // through the command.
            OnSubmitRequestCommand = new Command(async () => await SubmitRequest());

           
            LoadData();

        }

        public ChangingShiftRequestViewModel(INavigation navigation, MyRequestModel changingShift) : base(true)
        {
            _navigation = navigation;
            OnSubmitRequestCommand = new Command(async () => await ReSubmitRequest(changingShift));


            // Order matters here. The parameterless LoadData must run first because it creates
            // GroupList, which the overload searches. It also sets Date to today, which the
            // overload then overwrites with the rejected date.
            LoadData();
            LoadData(changingShift);
        }

        public AzureChangingShift Shift
        {
            get { return _shift; }
            set
            {
                SetProperty(ref _shift, value);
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
        public ObservableCollection<string> ChangingTypeList
        {
            get { return _changingTypeList; }
            set
            {
                SetProperty(ref _changingTypeList, value);
            }
        }
        public string SelectedType
        {
            get { return _selectedType; }
            set
            {
                SetProperty(ref _selectedType, value);
            }
        }
        public ObservableCollection<Group> GroupList
        {
            get { return _groupList; }
            set
            {
                SetProperty(ref _groupList, value);
            }
        }
        public Group SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                SetProperty(ref _selectedGroup, value);
            }
        }
        public DateTime Date
        {
            get { return _date; }
            set
            {
                SetProperty(ref _date, value);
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





        private void LoadData()
        {
            // Defaults to today including the current time. The submit methods drop the time part.
            Date = DateTime.Now;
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

            ChangingTypeList = new ObservableCollection<string>() { AppResources.StringExceptional };
            SelectedType = AppResources.StringExceptional;

            // Each Value joins a fixed prefix to the letter in Name, e.g. Name B gives Value 7-B.
            // Value is what gets stored as GroupName and compared with LeaveType on reload.
            GroupList = new ObservableCollection<Group>
            {
                new Group (){ Name="A", Value="7-A"},
                new Group (){ Name="B", Value="7-B"},
                new Group (){ Name="C", Value="7-C"},
                new Group (){ Name="D", Value="7-D"},
            };
        }

        /// <summary>
        /// FromDate must have a value, or reading Value throws. If the rejected LeaveType (its
        /// shift group) matches no group Value, SelectedGroup stays null and the user must pick a group again before
        /// resubmitting.
        /// </summary>
        private void LoadData(MyRequestModel rejectedRequest)
        {
            Date = rejectedRequest.FromDate.Value.Date;
            SelectedGroup = GroupList.Where(g => g.Value == rejectedRequest.LeaveType).FirstOrDefault();
            Reason = rejectedRequest.Notes;

        }

        /// <summary>
        /// Validates the form, builds a pending exceptional change-of-shift record and sends it.
        /// Checks run in the order type, group, reason. The first one that fails shows its
        /// English-then-Arabic message and returns without contacting the server.
        /// </summary>
        public async Task SubmitRequest()
        {
            try
            {

                // IsNullOrEmpty already covers null, so a null or empty type stops here either
                // way.
                if (SelectedType == null || string.IsNullOrEmpty(SelectedType))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select changing type!" + Environment.NewLine + "برجاء إختيار نوع التبديل!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (SelectedGroup == null)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select the group you want to change to!" + Environment.NewLine + "الرجاء تحديد المجموعة التي تريد التبديل إليها!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Keeps only the calendar day at midnight, e.g. 14:35 on the picked day becomes
                // 00:00 of that day. The same value fills both ends, so the request spans a single
                // day.
                DateTime date = new DateTime(Date.Year, Date.Month, Date.Day, 0, 0, 0);

                // A reason made only of spaces is rejected, as is an empty or null one.
                if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Identity fields come from App.Employee in their left-to-right form.
                // EmployeeMail, ManagerMail and WaitingFor are lowercased, while CreatedMail keeps
                // the original casing. A null mail or manager mail makes ToLower throw, which
                // lands in the catch with the generic failure dialog. PlanType and Status are
                // fixed to Exceptional and Pending whatever SelectedType holds.
                Shift = new AzureChangingShift
                {
                    Employee = App.Employee.PostalCode,
                    EmployeeName = App.Employee.DisplayName,
                    EmployeeMail = App.Employee.Mail.ToLower(),
                    ManagerMail = UserSettings.ManagerMail.ToLower(),
                    Department = App.Employee.Department,

                    Notes = Reason,
                    MadeBy = App.Employee.DisplayName,
                    FromDate = date,
                    ToDate = date,
                    Site = UserSettings.Site,

                    WaitingFor = UserSettings.ManagerMail.ToLower(),
                    DateMade = DateTime.Now,
                    CreatedBy = App.Employee.DisplayName,
                    CreatedDate = DateTime.Now,

                    CreatedMail = App.Employee.Mail,

                    PlanType = "Exceptional",
                    Status = "Pending",
                    GroupName = SelectedGroup.Value
                };

                // IsBusy is raised only around the server call, after validation, and is lowered
                // again before any dialog is shown.
                IsBusy = true;

                // The service answers with a message string rather than a status flag.
                string result = await HrManger.DefaultManager.AddChangingShiftRequestAsync(Shift);

                IsBusy = false;

                // Success is recognised by a case-insensitive substring match, so any reply
                // containing saved successfully counts. Any other reply is shown to the user word
                // for word and the page stays open. A null reply throws on ToLower and is handled
                // by the catch.
                if (result.ToLower().Contains("saved successfully"))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    // The form closes only on the success path.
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
                // Resets IsBusy in case the failure happened during the server call. The exception
                // itself is not shown, only a generic message.
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog);
            }
        }

        /// <summary>
        /// Uses the same checks, messages and reply handling as SubmitRequest. The record also
        /// carries ID taken from the rejected request's serial. It still goes through
        /// AddChangingShiftRequestAsync, so how an existing ID is handled is decided by that
        /// service.
        /// </summary>
        public async Task ReSubmitRequest(MyRequestModel rejectedRequest)
        {
            try
            {
                if (SelectedType == null || string.IsNullOrEmpty(SelectedType))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select changing type!" + Environment.NewLine + "برجاء إختيار نوع التبديل!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (SelectedGroup == null)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select the group you want to change to!" + Environment.NewLine + "الرجاء تحديد المجموعة التي تريد التبديل إليها!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                DateTime date = new DateTime(Date.Year, Date.Month, Date.Day, 0, 0, 0);

                if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Identical to the record in SubmitRequest except for ID, which is set from
                // rejectedRequest.serial.
                Shift = new AzureChangingShift
                {
                    ID = rejectedRequest.serial,
                    Employee = App.Employee.PostalCode,
                    EmployeeName = App.Employee.DisplayName,
                    EmployeeMail = App.Employee.Mail.ToLower(),
                    ManagerMail = UserSettings.ManagerMail.ToLower(),
                    Department = App.Employee.Department,

                    Notes = Reason,
                    MadeBy = App.Employee.DisplayName,
                    FromDate = date,
                    ToDate = date,
                    Site = UserSettings.Site,

                    WaitingFor = UserSettings.ManagerMail.ToLower(),
                    DateMade = DateTime.Now,
                    CreatedBy = App.Employee.DisplayName,
                    CreatedDate = DateTime.Now,

                    CreatedMail = App.Employee.Mail,

                    PlanType = "Exceptional",
                    Status = "Pending",
                    GroupName = SelectedGroup.Value
                };

                IsBusy = true;

                string result = await HrManger.DefaultManager.AddChangingShiftRequestAsync(Shift);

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
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog);
            }
        }
    }

    /// <summary>
    /// Shift group option. Name is the short letter and Value is the code sent as GroupName.
    /// </summary>
    public class Group
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

}

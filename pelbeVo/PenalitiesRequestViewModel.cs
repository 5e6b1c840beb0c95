/*
 * Backs a form in which the signed-in employee issues a penalty to another employee. The issuer's
 * own code and name are shown, the target is looked up by code, and a penalty value, date and
 * reason are chosen before the request goes to the HR service. SubmitRequest sends nothing until
 * SearchEmployee has found the target, and changing IssueCode discards that result. The record
 * goes out with Status "Pending", waiting for the manager mail from UserSettings.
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
    public class PenalitiesRequestViewModel : ObservableObject
    {
        /// <summary>
        /// Result of the last lookup for IssueCode. Null means no lookup, a lookup with no match,
        /// or a code changed since.
        /// </summary>
        private EmployeeData _issueEmp;
        private AzurePenalty _penalty;
        private bool _isBusy = false;
        private string _issueCode;
        private string _issueName;
        private string _hrCode;
        private string _name;
        private ObservableCollection<Group> _penalitiesValueList = null;
        private Group _selectedValue = null;
        private DateTime _date;
        private string _reason = null;

        public ICommand OnSubmitRequestCommand { get; private set; }
        public ICommand OnSearchEmployeeCommand { get; private set; }
        private INavigation _navigation { get; set; }

        /// <summary>
        /// LoadData runs synchronously here, so the form has its defaults when the constructor
        /// returns.
        /// </summary>
        public PenalitiesRequestViewModel(INavigation navigation) : base(true)
        {
            _navigation = navigation;
            OnSubmitRequestCommand = new Command(async () => await SubmitRequest());
            OnSearchEmployeeCommand = new Command(async () => await SearchEmployee());
            LoadData();
        }

        /// <summary>
        /// Looks up IssueCode and copies the found employee's ArName into IssueName. An empty code
        /// does nothing. A code with no match leaves IssueEmp null and IssueName at its old value,
        /// and an exception only clears IsBusy.
        /// </summary>
        public async Task SearchEmployee()
        {
            try
            {
                if (!string.IsNullOrEmpty(IssueCode))
                {
                    IsBusy = true;
                    IssueEmp = await HrManger.DefaultManager.GetEmployeeDataAsync(IssueCode);
                    if (IssueEmp != null)
                    {
                        IssueName = IssueEmp.ArName;
                    }
                }
                IsBusy = false;
            }
            catch
            {
                IsBusy = false;
            }
        }

        #region Properties

        public EmployeeData IssueEmp
        {
            get
            { return _issueEmp; }
            set
            { SetProperty(ref _issueEmp, value); }
        }

        public AzurePenalty Penalty
        {
            get
            { return _penalty; }
            set
            { SetProperty(ref _penalty, value); }
        }

        public bool IsBusy
        {
            get
            { return _isBusy; }
            set
            { SetProperty(ref _isBusy, value); }
        }

        public string IssueCode
        {
            get
            { return _issueCode; }
            set
            {
                // The check runs before storing. A changed code clears the lookup result, so
                // SubmitRequest refuses until SearchEmployee runs again; assigning the same code
                // keeps the result.
                if (_issueCode != value)
                    IssueEmp = null;
                SetProperty(ref _issueCode, value);
            }
        }

        public string IssueName
        {
            get
            { return _issueName; }
            set
            { SetProperty(ref _issueName, value); }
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

        public ObservableCollection<Group> PenalitiesValueList
        {
            get
            { return _penalitiesValueList; }
            set
            { SetProperty(ref _penalitiesValueList, value); }
        }

        public Group SelectedValue
        {
            get
            { return _selectedValue; }
            set
            { SetProperty(ref _selectedValue, value); }
        }

        public DateTime Date
        {
            get
            { return _date; }
            set
            { SetProperty(ref _date, value); }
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
        /// Sets the date to now and the issuer's code and name by layout direction: English name
        /// for left-to-right, ArName otherwise. It also loads the seven penalty values, from a
        /// quarter day to five days, where Name is shown and Value is sent.
        /// </summary>
        private void LoadData()
        {
            Date = DateTime.Now;
            if (CultureSettings.LayoutDirectionService.LayoutDirection == LayoutDirection.LeftToRight)
            {
                HrCode = App.Employee.PostalCode;
                Name = App.Employee.DisplayName;
            }
            else
            {
                HrCode = App.Employee.PostalCode;
                Name = App.Employee.ArName;
            }
            PenalitiesValueList = new ObservableCollection<Group>()
            {
                new Group() { Name = "1/4 Day", Value = "1/4" },
                new Group() { Name = "1/2 Day", Value = "1/2" },
                new Group() { Name = "1 Day", Value = "1" },
                new Group() { Name = "2 Days", Value = "2" },
                new Group() { Name = "3 Days", Value = "3" },
                new Group() { Name = "4 Days", Value = "4" },
                new Group() { Name = "5 Days", Value = "5" }
            };
        }

        /// <summary>
        /// Checks, in order, a found target, a chosen penalty value and a non-blank reason, each
        /// failure showing a bilingual dialog, then sends the penalty.
        /// </summary>
        public async Task SubmitRequest()
        {
            int error = 0;
            try
            {
                // A successful lookup is required first. Editing IssueCode clears the lookup, so the
                // record sent pairs IssueCode with the IssueName looked up for it.
                if (IssueEmp == null)
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select changing type!" + Environment.NewLine + "برجاء إختيار نوع التبديل!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                else if (SelectedValue == null)
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select the penalty value!" + Environment.NewLine + "الرجاء تحديد قيمة العقوبة!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                else if (string.IsNullOrEmpty(Reason) || string.IsNullOrWhiteSpace(Reason))
                {
                    SimpleDialogNoTitleInverse dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write the reason!" + Environment.NewLine + "برجاء كتابة السبب!");
                    await PopupNavigation.Instance.PushAsync(dialog, true);
                    return;
                }
                // The chosen date is cut to midnight and used for both CreateDate and IssueDate.
                DateTime issueDate = new DateTime(Date.Year, Date.Month, Date.Day, 0, 0, 0);
                // Employee and EmployeeMail both carry IssueCode, and IssueTo is the looked-up
                // name. ManagerMail is lower-cased, so a null UserSettings.ManagerMail throws and
                // ends in the generic failure dialog.
                Penalty = new AzurePenalty()
                {
                    Employee = IssueCode,
                    IssueFrom = App.Employee.DisplayName,
                    IssueTo = IssueName,
                    EmployeeMail = IssueCode,
                    Value = SelectedValue.Value,
                    ManagerMail = UserSettings.ManagerMail.ToLower(),
                    Department = App.Employee.Department,
                    Reason = Reason,
                    ReasobType = "0",
                    CreateDate = issueDate,
                    IssueDate = issueDate,
                    Site = UserSettings.Site,
                    WaitingFor = UserSettings.ManagerMail.ToLower(),
                    Status = "Pending"
                };
                IsBusy = true;
                var res = await HrManger.DefaultManager.AddPenaltyRequestAsync(Penalty);
                IsBusy = false;
                // Success is recognised only by "saved successfully" in the reply, ignoring case,
                // and it closes the page. Any other reply is shown as text.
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
                // The flag brings up the failure dialog below after IsBusy is reset, since the
                // throw may have left IsBusy true.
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

/*
 * Drives a leave-request form. On load it fetches leave types, the replacement list and three
 * years of balances through HrManger.DefaultManager, then fills the employee's identity from
 * App.Employee. It checks the user's input, builds an AzureVacations record and sends it with
 * AddVacationRequestAsync. The first constructor starts a blank request that SubmitRequest sends.
 * The second preloads a saved request, keeps its serial, and sends through
 * ReSubmitRejectedRequest. The FromDate setter copies one stored balance pair into AnnualBalance
 * and CasualBalance, and the SelectedVacation setter sets the flags that steer validation and
 * routing; both submit paths read the values these setters leave.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static System.Net.WebRequestMethods;
using File = System.IO.File;
using Plugin.FilePicker;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using System.IO;

namespace pelbeVo
{
    /// <summary>
    /// Every property follows one pattern: a private field, a getter and a SetProperty setter. Only
    /// SelectedVacation and FromDate do more work inside their setters.
    /// </summary>
    public class VacationRequestViewModel : ObservableObject
    {
        /// <summary>
        /// SubmitRequest replaces this with a fresh object. The edit constructor creates it holding
        /// only the saved serial, and ReSubmitRejectedRequest fills that same object, so the serial
        /// goes out with the resubmission.
        /// </summary>
        private AzureVacations _request;
        public AzureVacations Request
        {
            get { return _request; }
            set { SetProperty(ref _request, value); }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }

        private string _hrCode;
        public string HrCode
        {
            get { return _hrCode; }
            set { SetProperty(ref _hrCode, value); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        private string _position;
        public string Position
        {
            get { return _position; }
            set { SetProperty(ref _position, value); }
        }

        private string _department;
        public string Department
        {
            get { return _department; }
            set { SetProperty(ref _department, value); }
        }

        /// <summary>
        /// The balance for FromDate's year, chosen by the FromDate setter. It holds either a number
        /// as text or "N/A", and the submit paths compare it with that literal before they parse
        /// it.
        /// </summary>
        private string _annualBalance;
        public string AnnualBalance
        {
            get { return _annualBalance; }
            set { SetProperty(ref _annualBalance, value); }
        }

        private string _casualBalance;
        public string CasualBalance
        {
            get { return _casualBalance; }
            set { SetProperty(ref _casualBalance, value); }
        }

        /// <summary>
        /// The Current, Old and New pairs hold the balances for this year, last year and next year
        /// as text. GetVacationsTypeReplacementsBalace fills them; the FromDate setter only reads
        /// them and copies one pair into AnnualBalance and CasualBalance.
        /// </summary>
        private string _currentAnnualBalance;
        public string CurrentAnnualBalance
        {
            get { return _currentAnnualBalance; }
            set { SetProperty(ref _currentAnnualBalance, value); }
        }

        private string _currentCasualBalance;
        public string CurrentCasualBalance
        {
            get { return _currentCasualBalance; }
            set { SetProperty(ref _currentCasualBalance, value); }
        }

        private string _oldAnnualBalance;
        public string OldAnnualBalance
        {
            get { return _oldAnnualBalance; }
            set { SetProperty(ref _oldAnnualBalance, value); }
        }

        private string _oldCasualBalance;
        public string OldCasualBalance
        {
            get { return _oldCasualBalance; }
            set { SetProperty(ref _oldCasualBalance, value); }
        }

        private string _newAnnualBalance;
        public string NewAnnualBalance
        {
            get { return _newAnnualBalance; }
            set { SetProperty(ref _newAnnualBalance, value); }
        }

        private string _newCasualBalance;
        public string NewCasualBalance
        {
            get { return _newCasualBalance; }
            set { SetProperty(ref _newCasualBalance, value); }
        }

        /// <summary>
        /// The raw list from the service. VacationList holds the same items for binding and is
        /// rebuilt only when this list has at least one entry.
        /// </summary>
        private List<Values> _vacationTypes;
        public List<Values> VacationTypes
        {
            get { return _vacationTypes; }
            set { SetProperty(ref _vacationTypes, value); }
        }

        /// <summary>
        /// LoadData looks up a saved request's type here, so this list must be filled before that
        /// lookup runs.
        /// </summary>
        private ObservableCollection<Values> _vacationList;
        public ObservableCollection<Values> VacationList
        {
            get { return _vacationList; }
            set { SetProperty(ref _vacationList, value); }
        }

        private Values _selectedVacation;
        /// <summary>
        /// The setter matches substrings of the lower-cased English Value, or the Arabic ValueAr
        /// text, to set three flags. The submit methods later read those flags.
        /// </summary>
        public Values SelectedVacation
        {
            get { return _selectedVacation; }
            set
            {
                SetProperty(ref _selectedVacation, value);

                // A null selection changes nothing, so the flags keep whatever the last non-null
                // type set.
                if (value != null)
                {
                    if (value.Value.ToLower().Contains("instead") || value.ValueAr.Contains("بدل"))
                    {
                        // When true, the submit paths allow only a one-day leave, require
                        // InsteadDate on or before FromDate, and put InsteadDate into the request.
                        IsInsteadVacation = true;
                    }
                    else
                    {
                        IsInsteadVacation = false;
                    }

                    // Medical types turn this on. The submit paths then send the request to a
                    // fixed reviewer address instead of the manager.
                    if (value.Value.ToLower().Contains("medical") || value.ValueAr.Contains("مرض"))
                    {
                        IsAttachment = true;
                    }
                    else
                    {
                        IsAttachment = false;
                    }

                    // Summer and contract-renewal types prefill Note with the English type name.
                    // Picking another type afterwards sets the flag back to true but keeps that
                    // Note text.
                    if (value.Value.ToLower().Contains("summer") || value.ValueAr.Contains("مصيف") || value.Value.ToLower().Contains("contract renewal") || value.ValueAr.Contains("تجديد"))
                    {
                        Note = value.Value;
                        IsNotSummerOrContractRenewal = false;
                    }
                    else
                    {
                        IsNotSummerOrContractRenewal = true;
                    }
                }
            }
        }

        private DateTime _fromDate;
        public DateTime FromDate
        {
            get { return _fromDate; }
            set
            {
                // The year is compared with the current clock year. This year picks the Current
                // pair, next year the New pair, last year the Old pair, and any other year gives
                // "N/A" for both. ToDate plays no part, so a range that crosses the year end is
                // charged to FromDate's year.
                SetProperty(ref _fromDate, value);

                // The constructors set FromDate before the balances load, so on that first run
                // this copies null. GetVacationsTypeReplacementsBalace then overwrites it with the
                // Current pair.
                if (FromDate.Year == DateTime.Now.Year)
                {
                    AnnualBalance = CurrentAnnualBalance;
                    CasualBalance = CurrentCasualBalance;
                }
                else if (FromDate.Year == DateTime.Now.Year + 1)
                {
                    AnnualBalance = NewAnnualBalance;
                    CasualBalance = NewCasualBalance;
                }
                else if (FromDate.Year == DateTime.Now.Year - 1)
                {
                    AnnualBalance = OldAnnualBalance;
                    CasualBalance = OldCasualBalance;
                }
                else
                {
                    // "N/A" blocks annual, summer and casual requests at submit. The contract
                    // check reads it as 0.
                    AnnualBalance = "N/A";
                    CasualBalance = "N/A";
                }
            }
        }
        

        /// <summary>
        /// Read only by VacationDays and by the request dates. A submit is rejected when FromDate's
        /// day is after this day.
        /// </summary>
        private DateTime _toDate;
        public DateTime ToDate
        {
            get { return _toDate; }
            set { SetProperty(ref _toDate, value); }
        }

        // The days off asked for: both dates count, so 1st to 5th gives 5 and a single day 1.
        private double VacationDays => (ToDate.Date - FromDate.Date).TotalDays + 1;

        /// <summary>
        /// Sent only when IsInsteadVacation is set. In the edit flow it keeps today's date if the
        /// saved request has none.
        /// </summary>
        private DateTime _insteadDate;
        public DateTime InsteadDate
        {
            get { return _insteadDate; }
            set { SetProperty(ref _insteadDate, value); }
        }

        private bool _isInsteadVacation;
        public bool IsInsteadVacation
        {
            get { return _isInsteadVacation; }
            set { SetProperty(ref _isInsteadVacation, value); }
        }

        private bool _isAttachment;
        public bool IsAttachment
        {
            get { return _isAttachment; }
            set { SetProperty(ref _isAttachment, value); }
        }

        private bool _isNotSummerOrContractRenewal;
        public bool IsNotSummerOrContractRenewal
        {
            get { return _isNotSummerOrContractRenewal; }
            set { SetProperty(ref _isNotSummerOrContractRenewal, value); }
        }

        /// <summary>
        /// Data and Filename are set together by AttachFile and copied as they are into
        /// Request.Data and Request.Name. Both stay null when nothing was attached.
        /// </summary>
        private byte[] _data;
        public byte[] Data
        {
            get { return _data; }
            set { SetProperty(ref _data, value); }
        }

        private string _filename;
        public string Filename
        {
            get { return _filename; }
            set { SetProperty(ref _filename, value); }
        }

        /// <summary>
        /// Both submit paths reject the request while this is null, empty or whitespace. LoadData
        /// fills it from a saved request.
        /// </summary>
        private string _replacementEmployee;
        public string ReplacementEmployee
        {
            get { return _replacementEmployee; }
            set { SetProperty(ref _replacementEmployee, value); }
        }

        /// <summary>
        /// Passed whole to ReplacementEmployeePage when the user opens the replacement picker.
        /// </summary>
        private List<Values> _replacmentEmployeeList;
        public List<Values> ReplacmentEmployeeList
        {
            get { return _replacmentEmployeeList; }
            set { SetProperty(ref _replacmentEmployeeList, value); }
        }

        private string _note;
        public string Note
        {
            get { return _note; }
            set { SetProperty(ref _note, value); }
        }








        //ICommand
        public ICommand OnLoadVacationCommand { get; private set; }
        public ICommand OnSubmitRequestCommand { get; private set; }
        public ICommand OnAttachFileCommand { get; private set; }
        public ICommand GoToReplacmentCommand { get; private set; }

        /// <summary>
        /// Starts a new request. The commands wrap the async methods in Command lambdas, so each
        /// call runs without the caller awaiting it.
        /// </summary>
        public VacationRequestViewModel(INavigation navigation) : base(true)
        {
            _navigation = navigation;

            OnLoadVacationCommand = new Command(async () => await LoadData(null));
            OnSubmitRequestCommand = new Command(async () => await SubmitRequest());
            OnAttachFileCommand = new Command(async () => await AttachFile());
            GoToReplacmentCommand = new Command(async () => await NavigateToReplacmentPage());

            // All three dates start at the current moment, so a new request covers one day by
            // default, and the FromDate setter first picks the current-year pair.
            FromDate = DateTime.Now;
            ToDate = DateTime.Now;
            InsteadDate = DateTime.Now;

            // Execute starts LoadData but does not wait for it. The constructor returns while the
            // balances and lists are still loading.
            OnLoadVacationCommand.Execute(null);
        }

        /// <summary>
        /// Edits a saved request. The submit command points at ReSubmitRejectedRequest, and
        /// LoadData receives the saved model so it can fill the form.
        /// </summary>
        public VacationRequestViewModel(INavigation navigation, VacationModel azureVacation) : base(true)
        {
            _navigation = navigation;

            // Only the serial is copied here. ReSubmitRejectedRequest sets every other field on
            // this same object.
            Request = new AzureVacations();
            Request.serial = azureVacation.serial;

            OnLoadVacationCommand = new Command(async () => await LoadData(azureVacation));
            OnSubmitRequestCommand = new Command(async () => await ReSubmitRejectedRequest());
            OnAttachFileCommand = new Command(async () => await AttachFile());
            GoToReplacmentCommand = new Command(async () => await NavigateToReplacmentPage());

            FromDate = DateTime.Now;
            ToDate = DateTime.Now;
            InsteadDate = DateTime.Now;

            OnLoadVacationCommand.Execute(null);
        }

        private INavigation _navigation { get; set; }






        /// <summary>
        /// A null service result leaves both lists null and turns every balance into "N/A".
        /// Otherwise each number becomes text; a current annual balance of 12, for example, gives
        /// "12".
        /// </summary>
        public async Task GetVacationsTypeReplacementsBalace()
        {
            IsBusy = true;
            var resultModel = await HrManger.DefaultManager.GetVacationReplacementTypesBalanceAsync();

            VacationTypes = resultModel?.VacationTypes;
            ReplacmentEmployeeList = resultModel?.Replacements;
            CurrentAnnualBalance = resultModel?.AnnualBalance.ToString() ?? "N/A";
            CurrentCasualBalance = resultModel?.CasualBalance.ToString() ?? "N/A";
            OldAnnualBalance = resultModel?.OldAnnualBalance.ToString() ?? "N/A";
            OldCasualBalance = resultModel?.OldCasualBalance.ToString() ?? "N/A";
            NewAnnualBalance = resultModel?.NewAnnualBalance.ToString() ?? "N/A";
            NewCasualBalance = resultModel?.NewCasualBalance.ToString() ?? "N/A";
            // This resets to the current-year pair whatever FromDate holds at the time. For an
            // edit, LoadData sets FromDate afterwards, so the saved year's pair replaces it.
            AnnualBalance = CurrentAnnualBalance;
            CasualBalance = CurrentCasualBalance;

            // Fill List of Vacations From API
            if (VacationTypes?.Count > 0)
            {
                VacationList = new ObservableCollection<Values>();
                foreach (var vacation in VacationTypes)
                    VacationList.Add(vacation);
            }
            IsBusy = false;
        }



        /// <summary>
        /// Balances and lists must load before the saved values are applied. Otherwise the type
        /// lookup and the FromDate balance pick would both see empty data.
        /// </summary>
        private async Task LoadData(VacationModel vacation)
        {
            await GetVacationsTypeReplacementsBalace();
            IsNotSummerOrContractRenewal = true;

            // A left-to-right layout shows the English name, department and position, and any
            // other layout shows the Arabic ones. HrCode comes from PostalCode in both cases.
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

            // If we are trying to update an existing request
            if (vacation != null)
            {
                // The match is an exact, case-sensitive comparison with Value. If no type matches,
                // the result is null, and the null-safe setter leaves the flags unchanged.
                SelectedVacation = VacationList?.Where(v => v.Value == vacation.LeaveType).FirstOrDefault();
                // FromDate is set only after the balances are loaded, so its setter picks the
                // saved year's balance from fresh values. The saved FromDate and ToDate must
                // have values, because .Value is read on each; an empty InsteadDate keeps the
                // current one.
                FromDate = vacation.FromDate.Value.Date;
                ToDate = vacation.ToDate.Value.Date;
                ReplacementEmployee = vacation.Replacement;
                Note = vacation.Notes;
                InsteadDate = vacation.InsteadDate?.Date ?? InsteadDate;
            }
        }

        /// <summary>
        /// Pushes the picker page onto the same navigation stack that a successful submit later
        /// pops.
        /// </summary>
        private async Task NavigateToReplacmentPage()
        {
            await _navigation.PushAsync(new ReplacementEmployeePage(ReplacmentEmployeeList));
        }

        /// <summary>
        /// Asks for storage-read access first, then photos access, each through
        /// CheckAndRequestPermissionAsync. If either is still not granted after that call, the
        /// method shows a dialog and returns before opening the picker.
        /// </summary>
        private async Task AttachFile()
        {
            try
            {
                var permissionForPhoto = await CheckAndRequestPermissionAsync(new Permissions.StorageRead());
                if (permissionForPhoto != PermissionStatus.Granted)
                {
                    if (permissionForPhoto != PermissionStatus.Granted)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Need to access your phone storage!");
                        await PopupNavigation.Instance.PushAsync(dialog);

                        return;
                    }

                    await new Permissions.StorageRead().RequestAsync();
                }

                permissionForPhoto = await CheckAndRequestPermissionAsync(new Permissions.Photos());
                if (permissionForPhoto != PermissionStatus.Granted)
                {
                    if (permissionForPhoto != PermissionStatus.Granted)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Need to access your Photos!");
                        await PopupNavigation.Instance.PushAsync(dialog);

                        return;
                    }

                    await new Permissions.Photos().RequestAsync();
                }

                // A null result covers both a cancelled pick and a pick that failed. The earlier
                // attachment, if any, is kept.
                var file = await CrossFilePicker.Current.PickFile();

                if (file == null)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't attach your file!" + Environment.NewLine + "عذرا ، لم نتمكن من إرفاق ملفك!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // A new pick replaces the earlier file name and bytes together, so only one
                // attachment is ever held.
                Filename = file.FileName;
                Data = file.DataArray;
            }
            catch (Exception ex)
            {
                // Any exception from the permission calls or the picker shows its own message to
                // the user.
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", ex.Message);
                await PopupNavigation.Instance.PushAsync(dialog);
            }
        }

        /// <summary>
        /// Checks the status first and prompts only when it is not yet granted. The returned status
        /// is whatever the prompt gave, which may still be a refusal.
        /// </summary>
        public async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(T permission)
            where T : Xamarin.Essentials.Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            if (status != PermissionStatus.Granted)
            {
                status = await permission.RequestAsync();
            }

            return status;
        }

        /// <summary>
        /// Validation runs in a fixed order: HR code, type, date order, balance present, enough
        /// balance, one-day instead leave, instead date, note, replacement, then contract balance.
        /// The first failing check shows its dialog and returns, and the request is sent only when
        /// every check passes.
        /// </summary>
        public async Task SubmitRequest()
        {
            // Set to 1 only in the catch. The generic dialog after the try then also clears
            // IsBusy, since the throw may come from the service call while IsBusy is still true.
            int action = 0;

            try
            {
                // A fresh object on each attempt, so nothing from an earlier try, such as a
                // previous InsteadDate, carries over.
                Request = new AzureVacations();

                if (String.IsNullOrEmpty(App.Employee.PostalCode))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, you haven't HR code!" + Environment.NewLine + "عذرا ، ليس لديك كود الموارد البشرية!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Read again after the dialogs, because the type can change between opening the
                // form and submitting it.
                if (SelectedVacation == null || string.IsNullOrEmpty(SelectedVacation?.Value))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select vacation type!" + Environment.NewLine + "برجاء إختيار نوع الأجازة!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Only the day parts are compared, so the same day with a later start time still
                // passes.
                if (FromDate.Date > ToDate.Date)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The vacation start date must not be after its end date!" + Environment.NewLine + "!يجب ألا يكون تاريخ بدء الإجازة بعد تاريخ انتهائها");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                var LeaveType = SelectedVacation.Value;

                // Annual means exactly "annual vacation" in any case; summer matches as a
                // substring. A type named "Summer Vacation", for example, is charged against the
                // annual balance.
                if (LeaveType.ToLower() == "annual vacation" || LeaveType.ToLower().Contains("summer"))
                {
                    if (AnnualBalance == "N/A")
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have an annual balance!" + Environment.NewLine + "!ليس لديك رصيد سنوي");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                // Only an exact "casual vacation" name, ignoring case, is checked against the
                // casual balance.
                if (LeaveType.ToLower() == "casual vacation")
                {
                    if (CasualBalance == "N/A")
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have casual balance!" + Environment.NewLine + "ليس لديك رصيد عارضة!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                // The "N/A" checks above ensure int.Parse runs only on a loaded balance for the
                // matching type. A balance string that is not an integer throws and ends in the
                // generic failure dialog.
                if (((LeaveType.ToLower() == "annual vacation" || LeaveType.ToLower().Contains("summer")) && (VacationDays > int.Parse(AnnualBalance))) ||
                    (LeaveType.ToLower() == "casual vacation" && (VacationDays > int.Parse(CasualBalance))))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have enough balance for this vacation!" + Environment.NewLine + "ليس لديك رصيد كاف لهذه الأجازة!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Instead leave may span at most one day by the same count: a single day passes,
                // while 1st to 2nd gives 2 and fails.
                if (IsInsteadVacation)
                {
                    if (VacationDays > 1)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The instead vacation must be for one day!" + Environment.NewLine + "يجب أن تكون الإجازة البدل ليوم واحد!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                if (IsInsteadVacation)
                {
                    if (InsteadDate.Date > FromDate.Date)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your instead day date must be before your vacation date!" + Environment.NewLine + "يجب أن يكون تاريخ اليوم البديل قبل تاريخ إجازتك!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                // IsNullOrWhiteSpace alone already covers the empty case.
                if (string.IsNullOrEmpty(Note) || string.IsNullOrWhiteSpace(Note))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write your note!" + Environment.NewLine + "برجاء كتابة ملاحظاتك!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (string.IsNullOrEmpty(ReplacementEmployee) || string.IsNullOrWhiteSpace(ReplacementEmployee))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please selec your replacement employee!" + Environment.NewLine + "برجاء إختيار الموظف البديل!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Any balance that is not an integer, including "N/A", counts as 0 here. With no
                // loaded balance, a contract leave therefore never passes.
                var annualDays = int.TryParse(AnnualBalance, out int annual) ? annual : 0;
                var casualDays = int.TryParse(CasualBalance, out int casual) ? casual : 0;

                // The substring "contract" also matches contract-renewal types. The request fails
                // only when the days exceed both balances: with annual 3 and casual 6, a 5-day
                // request passes because it fits the casual balance.
                if (LeaveType.ToLower().Contains("contract"))
                {
                    if (VacationDays > annualDays && VacationDays > casualDays)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have enough balance for this vacation!" + Environment.NewLine + "ليس لديك رصيد كاف لهذه الأجازة!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                // Only the year, month and day are kept, at midnight with a zero offset. A
                // FromDate at 23:30 local time still goes out as that calendar day at 00:00
                // +00:00.
                Request.FromDate = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0, TimeSpan.Zero);
                Request.ToDate = new DateTimeOffset(ToDate.Year, ToDate.Month, ToDate.Day, 0, 0, 0, TimeSpan.Zero);
                if (IsInsteadVacation)
                {
                    Request.InsteadDate = new DateTimeOffset(InsteadDate.Year, InsteadDate.Month, InsteadDate.Day, 0, 0, 0, TimeSpan.Zero);
                }
                // The defaults send the request to the manager with status 0. The type checks
                // below may replace both values.
                Request.WaitingFor = UserSettings.ManagerMail.ToLower();
                Request.Status = 0;
                Request.LeaveType = LeaveType;
                Request.LeaveCode = 0;
                // A fixed pair of time strings that marks the whole day for each date.
                Request.FromTime = "+0000";
                Request.ToTime = "+2400";
                Request.Employee = App.Employee.PostalCode;
                Request.Plant = UserSettings.Site;
                Request.Notes = Note;
                Request.MadeBy = App.Employee.DisplayName;
                Request.EmployeeName = App.Employee.DisplayName;
                Request.EmployeeMail = App.Employee.Mail.ToLower();
                Request.ManagerMail = UserSettings.ManagerMail.ToLower();
                Request.Replacement = ReplacementEmployee;
                Request.DateMade = DateTime.Now;
                // The year comes from FromDate only, matching the year whose balance was checked
                // above.
                Request.Year = FromDate.Year;
                Request.Posted = 0;
                Request.Steps = 0;
                Request.Type = "V";
                Request.Department = App.Employee.Department;
                // Null when nothing was attached.
                Request.Name = Filename;
                Request.Data = Data;
                
                // Annual is preferred when both balances fit. With annual 10 and casual 6, a 5-day
                // contract leave becomes "Annual Vacation". The check above ensures at least one
                // balance fits, so the type is always relabelled here.
                if (LeaveType.ToLower().Contains("contract"))
                {
                    if (VacationDays <= annualDays)
                    {
                        Request.LeaveType = "Annual Vacation";
                    }
                    else if (VacationDays <= casualDays)
                    {
                        Request.LeaveType = "Casual Vacation";
                    }
                }

                // Summer leave is stored as annual, which keeps it on the manager route in the
                // next check.
                if (LeaveType.ToLower().Contains("summer"))
                {
                    Request.LeaveType = "Annual Vacation";
                }

                // Any type still not annual or casual after relabelling goes to "HRM" with status
                // 4.
                if (Request.LeaveType != "Annual Vacation" && Request.LeaveType != "Casual Vacation")
                {
                    Request.WaitingFor = "HRM";
                    Request.Status = 4;
                }

                // Runs last, so a medical type overrides the HRM route: it goes to the fixed
                // reviewer with status 0.
                if (IsAttachment)
                {
                    Request.WaitingFor = "medical.reviewer@company.example";
                    Request.Status = 0;
                }

                IsBusy = true;
                // IsBusy stays true only during the service call. If the call throws, the catch
                // path clears it.
                var status = await HrManger.DefaultManager.AddVacationRequestAsync(Request);
                IsBusy = false;

                // Success is detected by a case-insensitive substring of the returned text. Any
                // other text is shown to the user as the error, and a null result throws into the
                // generic dialog.
                if (status.ToLower().Contains("saved successfully"))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await PopupNavigation.Instance.PushAsync(dialog);

                    // The page closes only after a successful send, so a failed send leaves the
                    // form filled for another try.
                    await _navigation.PopAsync();
                }
                else
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", status);
                    await PopupNavigation.Instance.PushAsync(dialog);
                }
            }
            catch
            {
                action = 1;
            }

            switch (action)
            {
                case 1:
                    IsBusy = false;
                    var sd = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                    await PopupNavigation.Instance.PushAsync(sd);
                    break;
            }
        }

        /// <summary>
        /// Runs the same checks in the same order as SubmitRequest. Unlike SubmitRequest, it fills
        /// the Request made by the edit constructor, sets status 2, and its routing changes
        /// WaitingFor only, so the status stays 2.
        /// </summary>
        public async Task ReSubmitRejectedRequest()
        {
            // Same role as in SubmitRequest: it marks a throw so the generic dialog runs and
            // IsBusy is cleared.
            int action = 0;

            try
            {
                if (String.IsNullOrEmpty(App.Employee.PostalCode))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, you haven't HR code!" + Environment.NewLine + "عذرا ، ليس لديك كود الموارد البشرية!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (SelectedVacation == null || string.IsNullOrEmpty(SelectedVacation?.Value))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please select vacation type!" + Environment.NewLine + "برجاء إختيار نوع الأجازة!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (FromDate.Date > ToDate.Date)
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The vacation start date must not be after its end date!" + Environment.NewLine + "!يجب ألا يكون تاريخ بدء الإجازة بعد تاريخ انتهائها");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // Reaching here means the type is non-null with a non-empty Value, so the
                // lower-cased comparisons below are safe to read.
                var LeaveType = SelectedVacation.Value;

                if (LeaveType.ToLower() == "annual vacation" || LeaveType.ToLower().Contains("summer"))
                {
                    if (AnnualBalance == "N/A")
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have an annual balance!" + Environment.NewLine + "!ليس لديك رصيد سنوي");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                if (LeaveType.ToLower() == "casual vacation")
                {
                    if (CasualBalance == "N/A")
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have casual balance!" + Environment.NewLine + "ليس لديك رصيد عارضة!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                // The "N/A" checks just above ensure that only a loaded balance for the matching
                // type reaches int.Parse.
                if (((LeaveType.ToLower() == "annual vacation" || LeaveType.ToLower().Contains("summer")) && (VacationDays > int.Parse(AnnualBalance))) ||
                    (LeaveType.ToLower() == "casual vacation" && (VacationDays > int.Parse(CasualBalance))))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have enough balance for this vacation!" + Environment.NewLine + "ليس لديك رصيد كاف لهذه الأجازة!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (IsInsteadVacation)
                {
                    if (VacationDays > 1)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "The instead vacation must be for one day!" + Environment.NewLine + "يجب أن تكون الإجازة البدل ليوم واحد!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                if (IsInsteadVacation)
                {
                    if (InsteadDate.Date > FromDate.Date)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your instead day date must be before your vacation date!" + Environment.NewLine + "يجب أن يكون تاريخ اليوم البديل قبل تاريخ إجازتك!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                if (string.IsNullOrEmpty(Note) || string.IsNullOrWhiteSpace(Note))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please write your note!" + Environment.NewLine + "برجاء كتابة ملاحظاتك!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                if (string.IsNullOrEmpty(ReplacementEmployee) || string.IsNullOrWhiteSpace(ReplacementEmployee))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Please selec your replacement employee!" + Environment.NewLine + "برجاء إختيار الموظف البديل!");
                    await PopupNavigation.Instance.PushAsync(dialog);
                    return;
                }

                // As in SubmitRequest, a balance that is not a number counts as 0 for the contract
                // check.
                var annualDays = int.TryParse(AnnualBalance, out int annual) ? annual : 0;
                var casualDays = int.TryParse(CasualBalance, out int casual) ? casual : 0;

                if (LeaveType.ToLower().Contains("contract"))
                {
                    if (VacationDays > annualDays && VacationDays > casualDays)
                    {
                        var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "You do not have enough balance for this vacation!" + Environment.NewLine + "ليس لديك رصيد كاف لهذه الأجازة!");
                        await PopupNavigation.Instance.PushAsync(dialog);
                        return;
                    }
                }

                // The same midnight, zero-offset conversion as SubmitRequest, applied to the saved
                // object that still holds its serial.
                Request.FromDate = new DateTimeOffset(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0, TimeSpan.Zero);
                Request.ToDate = new DateTimeOffset(ToDate.Year, ToDate.Month, ToDate.Day, 0, 0, 0, TimeSpan.Zero);
                if (IsInsteadVacation)
                {
                    Request.InsteadDate = new DateTimeOffset(InsteadDate.Year, InsteadDate.Month, InsteadDate.Day, 0, 0, 0, TimeSpan.Zero);
                }
                Request.WaitingFor = UserSettings.ManagerMail.ToLower();
                // Marks a resubmission. Neither the HRM nor the medical override changes this
                // value.
                Request.Status = 2;
                Request.LeaveType = LeaveType;
                Request.LeaveCode = 0;
                Request.FromTime = "+0000";
                Request.ToTime = "+2400";
                Request.Employee = App.Employee.PostalCode;
                Request.Plant = UserSettings.Site;
                Request.Notes = Note;
                Request.MadeBy = App.Employee.DisplayName;
                Request.EmployeeName = App.Employee.DisplayName;
                Request.EmployeeMail = App.Employee.Mail.ToLower();
                Request.ManagerMail = UserSettings.ManagerMail.ToLower();
                Request.Replacement = ReplacementEmployee;
                Request.DateMade = DateTime.Now;
                Request.Year = FromDate.Year;
                Request.Posted = 0;
                Request.Steps = 0;
                Request.Type = "V";
                Request.Department = App.Employee.Department;
                Request.Name = Filename;
                Request.Data = Data;

                // The same contract relabelling as SubmitRequest: annual when it fits, otherwise
                // casual.
                if (LeaveType.ToLower().Contains("contract"))
                {
                    if (VacationDays <= annualDays)
                    {
                        Request.LeaveType = "Annual Vacation";
                    }
                    else if (VacationDays <= casualDays)
                    {
                        Request.LeaveType = "Casual Vacation";
                    }
                }

                if (LeaveType.ToLower().Contains("summer"))
                {
                    Request.LeaveType = "Annual Vacation";
                }

                // Only the recipient changes here; the status stays 2.
                if (Request.LeaveType != "Annual Vacation" && Request.LeaveType != "Casual Vacation")
                {
                    Request.WaitingFor = "HRM";
                }

                // A medical type still wins over HRM because this check runs after it.
                if (IsAttachment)
                {
                    Request.WaitingFor = "medical.reviewer@company.example";
                }

                IsBusy = true;
                var status = await HrManger.DefaultManager.AddVacationRequestAsync(Request);
                IsBusy = false;

                // The same substring test for success as SubmitRequest. On success the edit page
                // closes.
                if (status.ToLower().Contains("saved successfully"))
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!" + Environment.NewLine + "تم تقديم طلبكم بنجاح!");
                    await PopupNavigation.Instance.PushAsync(dialog);

                    await _navigation.PopAsync();
                }
                else
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", status);
                    await PopupNavigation.Instance.PushAsync(dialog);
                }
            }
            catch
            {
                action = 1;
            }

            switch (action)
            {
                case 1:
                    IsBusy = false;
                    var sd = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't submit your request now please try again later!" + Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!");
                    await PopupNavigation.Instance.PushAsync(sd);
                    break;
            }
        }

        







    }
}

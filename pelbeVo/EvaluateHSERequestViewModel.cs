/*
 * Takes an HSE unsafe-work report through its steps. The constructor starts loading the full
 * report by id. Evaluate stamps first the engineer, then the manager, with the current employee
 * and time. AddProcedure collects procedures locally and Finish sends them with the report.
 * Report's setter raises the step and image properties so the page switches views, and both saves
 * go through Save.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
    public class EvaluateHSERequestViewModel : ObservableObject
    {
        private readonly INavigation _navigation;
        private bool _isBusy;
        private HSEUnsafeWorkRl _report;
        private string _procedure;
        private string _responsible;
        private DateTime _procedureDate = DateTime.Today;

        public ICommand OnEvaluateCommand { get; private set; }
        public ICommand OnAddProcedureCommand { get; private set; }
        public ICommand OnFinishCommand { get; private set; }

        public EvaluateHSERequestViewModel(INavigation navigation, HSEUnsafeWork item)
        {
            _navigation = navigation;
            OnEvaluateCommand = new Command(async () => await Evaluate());
            OnAddProcedureCommand = new Command(AddProcedure);
            OnFinishCommand = new Command(async () => await Finish());
            // The load is started without awaiting, so the constructor returns at once; Report
            // stays null until the call ends, and both step properties are false meanwhile.
            _ = LoadReport(item.reportId);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public HSEUnsafeWorkRl Report
        {
            get => _report;
            set
            {
                SetProperty(ref _report, value);
                // The three computed properties have no fields of their own, so the setter must
                // announce them; without these calls the page would keep the old step and image.
                OnPropertyChanged(nameof(IsEvaluationStep));
                OnPropertyChanged(nameof(IsProcedureStep));
                OnPropertyChanged(nameof(Image));
            }
        }

        // Once the engineer and the plant manager have evaluated it, the report waits for its procedures.
        public bool IsProcedureStep => Report?.HSE_manager_date != null;

        public bool IsEvaluationStep => Report != null && !IsProcedureStep;

        /// <summary>
        /// The factory makes a fresh MemoryStream over the same bytes each time the image source
        /// reads it.
        /// </summary>
        public ImageSource Image => Report?.ContentData == null ? null : ImageSource.FromStream(() => new MemoryStream(Report.ContentData));

        public ObservableCollection<HSEProcedureRl> ProcedureList { get; } = new ObservableCollection<HSEProcedureRl>();

        public string Procedure
        {
            get => _procedure;
            set => SetProperty(ref _procedure, value);
        }

        public string Responsible
        {
            get => _responsible;
            set => SetProperty(ref _responsible, value);
        }

        public DateTime ProcedureDate
        {
            get => _procedureDate;
            set => SetProperty(ref _procedureDate, value);
        }

        async Task LoadReport(long reportId)
        {
            IsBusy = true;
            Report = await HrManger.DefaultManager.GetHseRequestDetailsAsync((int)reportId);
            IsBusy = false;
        }

        // The engineer's step first, then the plant manager's.
        async Task Evaluate()
        {
            // Worked example: the first call fills the engineer fields and the second fills the
            // manager fields, after which IsProcedureStep is true. Both change the Report object
            // in place, and a failed save leaves the new values set.
            if (Report.HSE_engineer_date == null)
            {
                // When App.Employee is null the name is null, but the date is still set.
                Report.HSE_engineer = App.Employee?.DisplayName;
                Report.HSE_engineer_date = DateTime.Now;
            }
            else
            {
                Report.HSE_manager = App.Employee?.DisplayName;
                Report.HSE_manager_date = DateTime.Now;
            }
            await Save(HrManger.DefaultManager.EvaluateHSERequestAsync(Report));
        }

        void AddProcedure()
        {
            // A blank or whitespace-only procedure is ignored; Responsible may be empty.
            if (string.IsNullOrWhiteSpace(Procedure))
            {
                return;
            }
            ProcedureList.Add(new HSEProcedureRl { HSE_Procedure = Procedure, HSE_Responsible = Responsible, HSE_Date = ProcedureDate, reportId = Report.reportId });
            // Clears the two text entries for the next procedure; the date keeps its value.
            Procedure = Responsible = null;
        }

        async Task Finish()
        {
            // Nothing is sent until at least one procedure has been added.
            if (ProcedureList.Count == 0)
            {
                return;
            }
            // ToList copies the items, so the report gets a List rather than the observable
            // collection.
            Report.hSEProcedure = ProcedureList.ToList();
            await Save(HrManger.DefaultManager.FinishHSERequestAsync(Report, (int)Report.reportId));
        }

        // As the other request pages do: back to the list on success, else the service's reply.
        async Task Save(Task<string> call)
        {
            IsBusy = true;
            var response = await call;
            IsBusy = false;
            // For example, "Saved Successfully." pops the page and "Error" opens the dialog; the
            // check ignores letter case.
            if (response.ToLower().Contains("saved successfully"))
            {
                await _navigation.PopAsync();
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo", response));
            }
        }
    }
}

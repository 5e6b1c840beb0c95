/*
 * Gathers the user's waiting requests into six lists by kind, picks the tab to open first, and
 * publishes the total count. The constructor only wires GetWaitingRequestCommand, and nothing
 * loads until that command runs LoadWaitingRequest. That method replaces every list, awaits six
 * fetches in turn and fills the lists. It then sets TabIndex and UserSettings.RequestCount and
 * asks a platform service to refresh the badge.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace pelbeVo
{
    public class WaitingRequestViewModel : ObservableObject
    {
        private bool _isBusy;
        private ObservableCollection<MyRequestModel> _vacationList;
        private ObservableCollection<MyRequestModel> _missionList;
        private ObservableCollection<MyRequestModel> _overtimeList;
        private ObservableCollection<MyRequestModel> _permisionList;
        private ObservableCollection<MyRequestModel> _changingShifList;
        private ObservableCollection<MyRequestModel> _penaltiesList;
        /// <summary>
        /// Values 0 to 5 follow the order vacation, mission, overtime, permission, penalties,
        /// changing shift, as set in LoadWaitingRequest.
        /// </summary>
        private int _tabIndex;

        #region Commands

        public ICommand GetWaitingRequestCommand { get; private set; }

        #endregion

        #region Private Members
        INavigation _navigation { get; set; }
        #endregion

        #region Constructors
        public WaitingRequestViewModel(INavigation navigation)
            : base(true)
        {
            // Init
            _navigation = navigation;

            // Command
            GetWaitingRequestCommand = new Command(async () => await LoadWaitingRequest());
            
        }
        #endregion

        #region Public Properties

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public ObservableCollection<MyRequestModel> VacationList
        {
            get => _vacationList;
            set => SetProperty(ref _vacationList, value);
        }

        public ObservableCollection<MyRequestModel> MissionList
        {
            get => _missionList;
            set => SetProperty(ref _missionList, value);
        }

        public ObservableCollection<MyRequestModel> OvertimeList
        {
            get => _overtimeList;
            set => SetProperty(ref _overtimeList, value);
        }

        public ObservableCollection<MyRequestModel> PermissionList
        {
            get => _permisionList;
            set => SetProperty(ref _permisionList, value);
        }

        public ObservableCollection<MyRequestModel> ChangingShifList
        {
            get => _changingShifList;
            set => SetProperty(ref _changingShifList, value);
        }

        public ObservableCollection<MyRequestModel> PenaltiesList
        {
            get => _penaltiesList;
            set => SetProperty(ref _penaltiesList, value);
        }

        public int TabIndex
        {
            get => _tabIndex;
            set => SetProperty(ref _tabIndex, value);
        }
        #endregion

        #region Public Methods

        public async Task LoadWaitingRequest()
        {
            // New empty collections are assigned before the fetches, so bound views see emptied
            // lists while loading, and items from an earlier load never carry over.
            VacationList = new ObservableCollection<MyRequestModel>();
            MissionList = new ObservableCollection<MyRequestModel>();
            OvertimeList = new ObservableCollection<MyRequestModel>();
            PermissionList = new ObservableCollection<MyRequestModel>();
            ChangingShifList = new ObservableCollection<MyRequestModel>();
            PenaltiesList = new ObservableCollection<MyRequestModel>();
            IsBusy = true;
            // The fetches run one after another; each is awaited before the next starts.
            var vacationResult = await HrManger.DefaultManager.GetWaitingVacationRequestAsync();
            var missionResult = await HrManger.DefaultManager.GetWaitingMissionRequestAsync();
            var overtimeResult = await HrManger.DefaultManager.GetWaitingOvertimeRequestAsync();
            var permissionResult = await PermissionManger.DefaultManager.GetWaitingPermissionRequestAsync();
            var shiftResult = await HrManger.DefaultManager.GetWaitingChangingRequestAsync();
            var penaltyResult = await HrManger.DefaultManager.GetWaitingPenaltiesRequestAsync();
            // A null result leaves its list empty instead of failing, and the same holds for each
            // list below.
            if (vacationResult != null)
            {
                foreach (var item in vacationResult)
                {
                    VacationList.Add(item);
                }
            }

            if (missionResult != null)
            {
                foreach (var item in missionResult)
                {
                    MissionList.Add(item);
                }
            }

            if (overtimeResult != null)
            {
                foreach (var item in overtimeResult)
                {
                    OvertimeList.Add(item);
                }
            }

            if (permissionResult != null)
            {
                foreach (var item in permissionResult)
                {
                    PermissionList.Add(item);
                }
            }

            if (penaltyResult != null)
            {
                foreach (var item in penaltyResult)
                {
                    PenaltiesList.Add(item);
                }
            }

            if (shiftResult != null)
            {
                foreach (var item in shiftResult)
                {
                    ChangingShifList.Add(item);
                }
            }
            IsBusy = false;
            // Tab 0 is chosen when there are vacations, or when all six lists are empty. Otherwise
            // the first non-empty list in tab order wins: for example, no vacations, no missions,
            // 3 overtime and 1 penalty gives TabIndex 2. The null-conditionals never see null,
            // because every list was assigned above.
            if (VacationList?.Count > 0 || (VacationList?.Count == 0 && MissionList?.Count == 0 && OvertimeList?.Count == 0 && PermissionList?.Count == 0 && ChangingShifList?.Count == 0 && PenaltiesList?.Count == 0))
            {
                TabIndex = 0;
            }
            else if (MissionList?.Count > 0)
            {
                TabIndex = 1;
            }
            else if (OvertimeList?.Count > 0)
            {
                TabIndex = 2;
            }
            else if (PermissionList?.Count > 0)
            {
                TabIndex = 3;
            }
            else if (PenaltiesList?.Count > 0)
            {
                TabIndex = 4;
            }
            else if (ChangingShifList?.Count > 0)
            {
                TabIndex = 5;
            }
            else
            {
                TabIndex = 0;
            }
            // The count sums all six lists, so 2 vacations and 3 overtime requests store 5. It is
            // written before the badge refresh below runs.
            UserSettings.RequestCount = (VacationList.Count + MissionList.Count + OvertimeList.Count + PermissionList.Count + ChangingShifList.Count + PenaltiesList.Count);
            // DependencyService.Get resolves the platform implementation registered for
            // IUpdateNotificationBadgeIcon, and the refresh is awaited as the last step of the
            // load.
            await DependencyService.Get<IUpdateNotificationBadgeIcon>().UpdateNotificationBadgeCount();
        }
        #endregion
    }
}

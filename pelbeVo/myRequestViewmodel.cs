/*
 * Fetches the current user's requests from HrManger.DefaultManager and splits them by type code
 * into five bindable collections for a Xamarin.Forms page. Executing GetMyRequestCommand runs
 * LoadMyRequest. LoadMyRequest swaps in five empty collections, raises IsBusy while the fetch is
 * awaited, then sorts each returned item into one collection. Every bindable property goes through
 * SetProperty from ObservableObject, so bound views see each replaced collection. Construction and
 * culture changes both call LoadData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using System.Windows.Input;
using System.Globalization;
using Xamarin.Forms;
using pelbeVo;
namespace pelbeVo
{
    public class MyRequestViewModel : ObservableObject
    {

        public ICommand OnSubmitRequestCommand { get;private set; }
        public ICommand GetMyRequestCommand { get; private set; }
        INavigation _navigation { get; set; }
        public MyRequestViewModel(INavigation navigation): base(true)
        {
            _navigation = navigation;
            // The async lambdas make Execute return at the first await, so the command does not
            // wait for the load and does not observe its task.
            GetMyRequestCommand = new Command(async () => await LoadMyRequest());
            OnSubmitRequestCommand = new Command(async () => await SubmitRequest());
            LoadData();
        }

        /// <summary>
        /// True only while LoadMyRequest awaits the fetch, so a view can show a loading state.
        /// </summary>
        bool _isBusy = false;

        public bool IsBusy
        {
          get { return _isBusy; }
          set { SetProperty(ref _isBusy, value); }
        }
        ObservableCollection<MyRequestModel> _vacationList;

        public ObservableCollection<MyRequestModel> VacationList
        {
            get
            {
                return _vacationList;
            }
            set
            {
                SetProperty(ref _vacationList, value);
            }
        }




        ObservableCollection<MyRequestModel> _missionList;

        public ObservableCollection<MyRequestModel> MissionList
        {
            get
            {
                return _missionList;
            }
            set
            {
                SetProperty(ref _missionList, value);
            }
        }



        ObservableCollection<MyRequestModel> _overtimeList;

        public ObservableCollection<MyRequestModel> OvertimeList
        {
            get
            {
                return _overtimeList;
            }
            set
            {
                SetProperty(ref _overtimeList, value);
            }
        }

        ObservableCollection<MyRequestModel> _permisionList;

        public ObservableCollection<MyRequestModel> PermissionList
        {
            get
            {
                return _permisionList;
            }
            set
            {
                SetProperty(ref _permisionList, value);
            }
        }


        ObservableCollection<MyRequestModel> _changingList;

        public ObservableCollection<MyRequestModel> ChangingShifList
        {
            get
            {
                return _changingList;
            }
            set
            {
                SetProperty(ref _changingList, value);
            }
        }



        /// <summary>
        /// Called by the base class when the culture changes; it takes the same path as
        /// construction.
        /// </summary>
        protected override void OnCultureChanged(CultureInfo culture)
        {
            LoadData();
        }


        public async Task LoadMyRequest()
        {
            // New collections are assigned before the fetch, so items from an earlier load never
            // mix with new ones and views show empty lists while busy.
            VacationList = new ObservableCollection<MyRequestModel>();
            MissionList = new ObservableCollection<MyRequestModel>();
            OvertimeList = new ObservableCollection<MyRequestModel>();
            PermissionList = new ObservableCollection<MyRequestModel>();
            ChangingShifList = new ObservableCollection<MyRequestModel>();

            IsBusy = true;
            List<MyRequestModel> myRequest = await HrManger.DefaultManager.GetMyRequestAsync();

            // A null result leaves all five collections empty.
            if (myRequest != null)
            {
                foreach (MyRequestModel mdl in myRequest)
                {
                    // Codes are matched by exact, case-sensitive string equality. An item whose
                    // Type is none of the five codes, or is null, is dropped, so "v" lands in no
                    // list.
                    if (mdl.Type == "V")
                    {
                        VacationList.Add(mdl);
                    }
                    else if (mdl.Type == "M")
                    {
                        MissionList.Add(mdl);
                    }
                    else if (mdl.Type == "O")
                    {
                        OvertimeList.Add(mdl);
                    }
                    else if (mdl.Type == "L")
                    {
                        PermissionList.Add(mdl);
                    }
                    else if (mdl.Type == "P")
                    {
                        ChangingShifList.Add(mdl);
                    }

                }
            }
            // Cleared after sorting. Callers awaiting LoadMyRequest then see filled collections.
            IsBusy = false;
        }

        void LoadData()
        {
        }

        public async Task SubmitRequest()
        {

        }
    }

}

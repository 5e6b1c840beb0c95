/*
 * Loads the HSE reports waiting for the current user into an observable list a page can bind to.
 * GetWaitingRequestCommand runs LoadWaitingRequest. That method sets IsBusy, asks
 * HrManger.DefaultManager for the waiting reports, replaces HseRequestList with a new collection
 * when a result comes back, and then clears IsBusy.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
    public class WaitingHSERequestViewModel : ObservableObject
    {
        private bool _isBusy;
        private ObservableCollection<HSEUnsafeWork> _hseRequestList;

        public ICommand GetWaitingRequestCommand { get; private set; }

        // The page opens the reports itself, so the navigation is not needed here.
        public WaitingHSERequestViewModel(INavigation navigation)
        {
            // The command's lambda awaits the load, and pages can also call LoadWaitingRequest
            // directly.
            GetWaitingRequestCommand = new Command(async () => await LoadWaitingRequest());
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public ObservableCollection<HSEUnsafeWork> HseRequestList
        {
            get => _hseRequestList;
            set => SetProperty(ref _hseRequestList, value);
        }

        public async Task LoadWaitingRequest()
        {
            // IsBusy is set before the request goes out, so a bound indicator shows while the
            // request runs.
            IsBusy = true;
            // A failed call (null) keeps the list shown before.
            var list = await HrManger.DefaultManager.GetWaitingHseRequestAsync();
            if (list != null)
            {
                // Replacing the collection rather than adding to it means an empty result shows an
                // empty list and no earlier report stays behind.
                HseRequestList = new ObservableCollection<HSEUnsafeWork>(list);
            }
            IsBusy = false;
        }
    }
}

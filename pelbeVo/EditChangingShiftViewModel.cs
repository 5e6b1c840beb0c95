/*
 * Drives the page for one of the user's shift change requests. The constructor picks from the
 * request's status which actions show. Cancel sends a Canceled update to the HR service, and
 * resubmit opens the request form with this request. A successful cancel pops back; any other
 * reply shows in a popup dialog.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
    public class EditChangingShiftViewModel : ObservableObject
    {
        private MyRequestModel _waitingRequest;
        private bool _isBusy, _isCancelRequest, _isWaitingFor, _isReSubmit, _isRejectedBy;
        public ICommand OnCancellRequestCommand { get; private set; }
        public ICommand OnResubmitRequestCommand { get; private set; }
        INavigation _navigation { get; set; }

        /// <summary>
        /// The listed row holds the whole request (no details call): status 0 is pending, 2 rejected,
        /// and then WaitingFor names who rejected it.
        /// </summary>
        public EditChangingShiftViewModel(INavigation navigation, MyRequestModel requestModel) : base(true)
        {
            _navigation = navigation;
            WaitingRequest = requestModel;
            OnCancellRequestCommand = new Command(async () => await CancelRequest());
            OnResubmitRequestCommand = new Command(async () => await _navigation.PushAsync(new ChangingShiftRequestPage(WaitingRequest)));
            // Worked example: Status 0 with WaitingFor set shows cancel and waiting-for, and
            // Status 2 shows rejected-by and resubmit. Any other status, such as 1, shows none of
            // the four.
            IsCancelRequest = requestModel.Status == 0;
            IsWaitingFor = IsCancelRequest && !string.IsNullOrEmpty(requestModel.WaitingFor);
            IsRejectedBy = IsReSubmit = requestModel.Status == 2;
        }

        public MyRequestModel WaitingRequest
        {
            get => _waitingRequest;
            set => SetProperty(ref _waitingRequest, value);
        }
        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }
        public bool IsCancelRequest
        {
            get => _isCancelRequest;
            set => SetProperty(ref _isCancelRequest, value);
        }
        public bool IsWaitingFor
        {
            get => _isWaitingFor;
            set => SetProperty(ref _isWaitingFor, value);
        }
        public bool IsReSubmit
        {
            get => _isReSubmit;
            set => SetProperty(ref _isReSubmit, value);
        }
        public bool IsRejectedBy
        {
            get => _isRejectedBy;
            set => SetProperty(ref _isRejectedBy, value);
        }

        public async Task CancelRequest()
        {
            // IsBusy covers only the service call, so the busy indicator is off again before
            // navigation or the dialog.
            IsBusy = true;
            string result = await HrManger.DefaultManager.UpdateChangingRequestAsync(WaitingRequest.serial, "Canceled");
            IsBusy = false;
            // Success is recognised only when the reply contains "saved successfully" in any
            // letter case; every other text, errors included, goes to the dialog.
            if (result.ToLower().Contains("saved successfully"))
            {
                await _navigation.PopAsync();
            }
            else
            {
                await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo", result));
            }
        }
    }
}

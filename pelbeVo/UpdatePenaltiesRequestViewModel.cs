/*
 * Backs a page that accepts or rejects a penalty request, identified by the serial of the
 * MyRequestModel it receives. Constructor flags choose between the action part, shown when
 * IsUpdated is set, and a status part with optional cancel and waiting-for parts. Both commands
 * send a decision string to HrManger.DefaultManager.UpdatePenaltyRequestAsync. On a success reply
 * they pop the page; otherwise they show the reply, or a generic bilingual error, in a popup
 * dialog.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
    public class UpdatePenaltiesRequestViewModel : ObservableObject
    {
        private MyRequestModel _waitingRequest;
        private bool _isBusy;
        private INavigation _navigation { get; set; }

        private bool _isUpdateRequest, _isCancelRequest, _isStatusText, _isWaitingFor;

        public ICommand OnAcceptRequestCommand { get; private set; }
        public ICommand OnRejectRequestCommand { get; private set; }

        public UpdatePenaltiesRequestViewModel(INavigation navigation,
            MyRequestModel requestModel, bool IsUpdated)
            : base(true)
        {
            _navigation = navigation;
            WaitingRequest = requestModel;
            OnAcceptRequestCommand = new Command(async () => await AcceptPenaltyRequest());
            OnRejectRequestCommand = new Command(async () => await RejectPenaltyRequest());
            // With IsUpdated only the update part is shown, and the status, cancel and waiting-for
            // flags stay false.
            if (IsUpdated)
            {
                IsUpdateRequest = true;
            }
            else
            {
                IsStatusText = true;
                // Cancel shows only for status 0 or 4 at step 0, so Status 0 with Steps 2 leaves
                // it hidden. A null requestModel makes both lifted comparisons false, so no flag
                // is set.
                if ((requestModel?.Status == 0 || requestModel?.Status == 4) && requestModel?.Steps == 0)
                {
                    IsCancelRequest = true;
                }
                // The waiting-for part shows whenever WaitingFor has any text.
                if (!String.IsNullOrEmpty(requestModel?.WaitingFor))
                {
                    IsWaitingFor = true;
                }
            }
        }

        public MyRequestModel WaitingRequest
        {
            get
            {
                return _waitingRequest;
            }
            set
            {
                SetProperty(ref _waitingRequest, value);
            }
        }


        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }
        public bool IsUpdateRequest { get => _isUpdateRequest; set => SetProperty(ref _isUpdateRequest, value); }
        public bool IsCancelRequest { get => _isCancelRequest; set => SetProperty(ref _isCancelRequest, value); }
        public bool IsStatusText { get => _isStatusText; set => SetProperty(ref _isStatusText, value); }
        public bool IsWaitingFor { get => _isWaitingFor; set => SetProperty(ref _isWaitingFor, value); }

        public async Task AcceptPenaltyRequest()
        {
            // The status value marks that an exception was thrown, so the finally block adds the
            // generic message only in that case. A non-success reply is already shown inside the
            // try.
            int status = 0;
            try
            {
                IsBusy = true;
                //call accept api
                var response = await HrManger.DefaultManager.UpdatePenaltyRequestAsync(WaitingRequest.serial, "Accept");
                IsBusy = false;
                // Success is a case-insensitive substring match on the reply. A null reply throws
                // here and is treated as a failure.
                if (response.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    SimpleDialogNoTitleInverse Dialog = new SimpleDialogNoTitleInverse("pelbeVo"
                        , response);
                    await PopupNavigation.Instance.PushAsync(Dialog);
                }
            }
            catch
            {
                // Any exception from the try lands here, including one from a null WaitingRequest,
                // from PopAsync or from pushing the dialog.
                status = 1;
            }
            finally
            {
                if (status == 1)
                {
                    // IsBusy is reset here because the exception may have skipped the reset after
                    // the service call.
                    IsBusy = false;
                    SimpleDialogNoTitleInverse Dialog = new SimpleDialogNoTitleInverse("pelbeVo"
                        , "Sorry, We couldn't update this request now please try again later!"
                        + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                    await PopupNavigation.Instance.PushAsync(Dialog);
                }
            }
        }
        public async Task RejectPenaltyRequest()
        {
            int status = 0;
            try
            {
                IsBusy = true;
                //call reject api
                var response = await HrManger.DefaultManager.UpdatePenaltyRequestAsync(WaitingRequest.serial, "Reject");
                IsBusy = false;
                if (response.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    SimpleDialogNoTitleInverse Dialog = new SimpleDialogNoTitleInverse("pelbeVo"
                        , response);
                    await PopupNavigation.Instance.PushAsync(Dialog);
                }
            }
            catch
            {
                status = 1;
            }
            finally
            {
                if (status == 1)
                {
                    IsBusy = false;
                    SimpleDialogNoTitleInverse Dialog = new SimpleDialogNoTitleInverse("pelbeVo"
                        , "Sorry, We couldn't update this request now please try again later!"
                        + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                    await PopupNavigation.Instance.PushAsync(Dialog);
                }
            }
        }
    }
}

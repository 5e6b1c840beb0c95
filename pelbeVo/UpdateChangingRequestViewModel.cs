/*
 * Backs a page that approves or rejects a changing request, identified by the serial of the
 * MyRequestModel it receives. Constructor flags choose which parts of the page show: the action
 * part when IsUpdated is set, otherwise a status part with optional cancel and waiting-for parts.
 * Both commands send a decision string to HrManger.DefaultManager.UpdateChangingRequestAsync. On a
 * success reply they pop the page; otherwise they show the reply, or a generic bilingual error, in
 * a popup dialog.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
    public class UpdateChangingRequestViewModel : ObservableObject
    {
        private MyRequestModel _waitingRequest;
        private bool _isBusy;
        private INavigation _navigation { get; set; }

        private bool _isUpdateRequest, _isCancelRequest, _isStatusText, _isWaitingFor;

        public ICommand OnAcceptRequestCommand { get; private set; }
        public ICommand OnRejectRequestCommand { get; private set; }

        public UpdateChangingRequestViewModel(INavigation navigation,
            MyRequestModel requestModel, bool IsUpdated)
            : base(true)
        {
            _navigation = navigation;
            WaitingRequest = requestModel;
            OnAcceptRequestCommand = new Command(async () => await AcceptChangingRequest());
            OnRejectRequestCommand = new Command(async () => await RejectChangingRequest());
            // With IsUpdated only the update part is shown, and the other three flags stay false.
            if (IsUpdated)
            {
                IsUpdateRequest = true;
            }
            else
            {
                IsStatusText = true;
                // Cancel shows only for status 0 or 4 at step 0, so Status 4 with Steps 1 leaves
                // it hidden. With a null requestModel the lifted comparisons are false, so none of
                // these flags is set.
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

        public async Task AcceptChangingRequest()
        {
            // The status value marks that an exception was thrown, so the finally block shows the
            // generic message only then. A non-success server reply is shown inside the try and is
            // not replaced.
            int status = 0;
            try
            {
                IsBusy = true;
                //call accept api
                var response = await HrManger.DefaultManager.UpdateChangingRequestAsync(WaitingRequest.serial, "Approved");
                IsBusy = false;
                // Success is a case-insensitive substring match, so a reply like "Request Saved
                // Successfully." counts. A null reply throws here and is handled as a failure.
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
                    // IsBusy is reset here because the exception may have skipped the reset that
                    // follows the service call.
                    IsBusy = false;
                    SimpleDialogNoTitleInverse Dialog = new SimpleDialogNoTitleInverse("pelbeVo"
                        , "Sorry, We couldn't update this request now please try again later!"
                        + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                    await PopupNavigation.Instance.PushAsync(Dialog);
                }
            }
        }
        public async Task RejectChangingRequest()
        {
            int status = 0;
            try
            {
                IsBusy = true;
                //call reject api
                var response = await HrManger.DefaultManager.UpdateChangingRequestAsync(WaitingRequest.serial, "Rejected");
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

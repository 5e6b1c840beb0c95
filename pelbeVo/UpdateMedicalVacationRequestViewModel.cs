/*
 * Backs a page for a medical vacation request. On construction it loads the full details by the
 * serial of the given MyRequestModel into Request, and sets IsAttachment when those details carry
 * attachment bytes. Accepting sends a new end date, ToDate, after checking that it is not before
 * the vacation start and after the user confirms. Rejecting hands off to a rejection-reason popup.
 * LoadAndDisplayPDF opens the attachment in the browser by mapping a server file path onto the web
 * API base URL. Accept, reject and download all read Request, so they rely on the detail load
 * having finished.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelbeVo
{
    public class UpdateMedicalVacationRequestViewModel : ObservableObject
    {
        private MyRequestModel _waitingRequest;
        private VacationModel _request;
        private bool _isBusy;
        private DateTime _toDate;
        private INavigation _navigation { get; set; }
        private bool _isAttachment;
        private byte[] _data;
        private string _filename;
        public ICommand OnGetRequestDetailsCommand { get; private set; }
        public ICommand OnAcceptRequestCommand { get; private set; }
        public ICommand OnRejectRequestCommand { get; private set; }
        public ICommand OnCancellRequestCommand { get; private set; }
        public ICommand OnDownloadFileCommand { get; private set; }

        public UpdateMedicalVacationRequestViewModel(INavigation navigation,
            MyRequestModel requestModel)
            : base(true)
        {
            _navigation = navigation;
            // The end date the user picks is preset to today.
            ToDate = DateTime.Now;
            WaitingRequest = requestModel;
            OnGetRequestDetailsCommand = new Command(async () => await LoadVacationMissionRequest());
            OnAcceptRequestCommand = new Command(async () => await AcceptVacationMissionRequest());
            OnRejectRequestCommand = new Command(async () => await RejectVacationMissionRequest());
            OnDownloadFileCommand = new Command(async () => await LoadAndDisplayPDF());
            // This runs after WaitingRequest is set and the commands exist, because the load reads
            // WaitingRequest.serial. The load is not awaited, so the constructor returns while the
            // request is still pending.
            OnGetRequestDetailsCommand.Execute(null);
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
        public VacationModel Request
        {
            get
            {
                return _request;
            }
            set
            {
                SetProperty(ref _request, value);
            }
        }
        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }
        public DateTime ToDate { get => _toDate; set => SetProperty(ref _toDate, value); }
        public bool IsAttachment { get => _isAttachment; set => SetProperty(ref _isAttachment, value); }
        public byte[] Data { get => _data; set => SetProperty(ref _data, value); }
        public string Filename { get => _filename; set => SetProperty(ref _filename, value); }

        public async Task LoadVacationMissionRequest()
        {
            IsBusy = true;
            // Request is replaced by whatever the service returns, which may be null.
            Request = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(WaitingRequest.serial);
            IsBusy = false;
            // IsAttachment is true only when the details carry a non-empty Data array. A null
            // Request or an empty array gives false.
            if (Request?.Data != null && Request?.Data?.Length > 0)
            {
                IsAttachment = true;
            }
            else
            {
                IsAttachment = false;
            }
        }
        public async Task AcceptVacationMissionRequest()
        {
            int status = 0;
            try
            {
                // Only the date parts are compared: a start on the 10th with an end on the 8th is
                // refused with a bilingual dialog, while the same day passes. A null Request or
                // FromDate throws and ends in the generic error.
                if (Request.FromDate.Value.Date > ToDate.Date)
                {
                    await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo"
                       , "Sorry, Please select a valid end date!"
                                          + Environment.NewLine + "الرجاء تحديد تاريخ انتهاء صالح!"));
                    return;
                }
                // The prompt shows the chosen date as weekday abbreviation and day/month/year.
                // Answering "No" returns without calling the service or showing any error.
                if (!await Application.Current.MainPage.DisplayAlert("pelbeVo",
                    "Are you sure you want to change vacation end date to (" + ToDate.ToString("ddd, dd/MM/yyyy") + " )?"
                  , "Yes", "No"))
                {
                    return;
                }
                IsBusy = true;
                //call accept api
                var response = await HrManger.DefaultManager.UpdateMedicalVacationRequestAsync(
                   Request.serial, Convert.ToInt32(Request.Status), Convert.ToInt32(Request.Steps), ToDate, string.Empty);
                IsBusy = false;
                // The same case-insensitive "saved successfully" substring test decides between
                // popping the page and showing the reply.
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
                // This only marks the failure, so the finally block can reset IsBusy and show the
                // generic bilingual message.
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
        public async Task RejectVacationMissionRequest()
        {
            // No service call happens here. The navigation, serial, step count and true are passed
            // to RejectionReasonPopup, which is pushed as a popup.
            RejectionReasonPopup Dialog = new RejectionReasonPopup(_navigation,
                Request.serial, Convert.ToInt32(Request.Steps), true);
            await PopupNavigation.Instance.PushAsync(Dialog);
        }
        private async Task AttachFile()
        {
            try
            {
                PermissionStatus status = await CheckAndRequestPermissionAsync(
                    new Xamarin.Essentials.Permissions.StorageRead());
                if (status != PermissionStatus.Granted)
                {
                    if (status != PermissionStatus.Granted)
                    {
                        await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo"
                           , "Need to access your phone storage!"));
                    }
                    await new Xamarin.Essentials.Permissions.StorageRead().RequestAsync();
                }
                var file = await Plugin.FilePicker.CrossFilePicker.Current.PickFile();
                if (file == null)
                {
                    await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo"
                       , "Sorry, We couldn't attach your file!" +
                       Environment.NewLine + "عذرا ، لم نتمكن من إرفاق ملفك!"));
                    return;
                }
                Filename = file.FileName;
                Data = file.DataArray;
            }
            catch (Exception ex)
            {
                await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo"
                ,ex.Message));
            }
        }
        public async Task LoadAndDisplayPDF()
        {
            try
            {
                // ContentType is parsed as an absolute URI. A null or relative value makes the Uri
                // constructor throw, and the catch below handles it.
                Uri uri = new Uri(Request?.ContentType);
                // AbsoluteUri is the escaped form, with spaces as %20. The fixed local-path prefix
                // is swapped for Constants.WebApiUrl, and a URI without that prefix opens
                // unchanged.
                await Browser.OpenAsync(uri.AbsoluteUri.Replace(@"file:///D:/home/site/wwwroot", Constants.WebApiUrl));

            }
            catch (Exception ex)
            {
                // Failures are only logged to the console, and no dialog is shown.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Works for any Xamarin.Essentials permission. It asks the user only when the current
        /// status is not Granted and returns whichever status results, so callers still have to
        /// test for Granted.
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
    }
}

/*
 * Shows one pending HR request and lets the user accept, reject or cancel it. A constructor flag
 * picks one of two command sets: vacation/mission details load into Request, and
 * overtime/permission details load into OPRequest. Both are looked up by the serial of the summary
 * model passed in. The constructor starts that load at once, then sets visibility flags from the
 * summary alone. Each action sends a status update through the HrManger or PermissionManger
 * singletons and pops the page when the reply contains "saved successfully"; otherwise it shows
 * the reply in a popup, and exceptions show a fixed message in English and Arabic.
 */
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelbeVo
{
    public class UpdateRequestViewModel : ObservableObject
    {
        /// <summary>
        /// Summary model given to the constructor; its serial keys every detail lookup, and its
        /// Status, Steps and WaitingFor decide the constructor's flags.
        /// </summary>
        private MyRequestModel _waitingRequest;
        /// <summary>
        /// Request is filled only on the vacation/mission path and OPRequest only on the
        /// overtime/permission path, so one of the two stays null for the life of the view model.
        /// </summary>
        private VacationModel _request;
        private OvertimePermissionRequestModel _oPRequest;
        private bool _isBusy;
        private bool _isUpdateRequest;
        private bool _isCancelRequest;
        private bool _isStatusText;
        private bool _isWaitingFor;
        private bool _isInsteadVacation;
        private bool _isAttachment;
        /// <summary>
        /// Data and Filename are written only by AttachFile, from the file the user picks.
        /// </summary>
        byte[] _data;
        string _filename;
        #region Commands

        public ICommand OnGetRequestDetailsCommand { get; private set; }
        public ICommand OnAcceptRequestCommand { get; private set; }
        public ICommand OnRejectRequestCommand { get; private set; }
        public ICommand OnCancellRequestCommand { get; private set; }
        public ICommand OnDownloadFileCommand { get; private set; }
        #endregion

        #region Private Members
        INavigation _navigation { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// isVacationMission decides which loader and which accept/reject/cancel methods the four
        /// commands run. IsUpdated true sets only IsUpdateRequest; false sets IsStatusText instead
        /// and may also set IsCancelRequest and IsWaitingFor.
        /// </summary>
        public UpdateRequestViewModel(INavigation navigation, MyRequestModel requestModel, bool isVacationMission, bool IsUpdated)
            : base(true)
        {
            // Init
            _navigation = navigation;
            WaitingRequest = requestModel;
            if (isVacationMission)
            {
                OnGetRequestDetailsCommand = new Command(async () => await LoadVacationMissionRequest());
                OnAcceptRequestCommand = new Command(async () => await AcceptVacationMissionRequest());
                OnRejectRequestCommand = new Command(async () => await RejectVacationMissionRequest());
                OnCancellRequestCommand = new Command(async () => await CancelVacationMissionRequest());
            }
            else
            {
                OnGetRequestDetailsCommand = new Command(async () => await LoadOvertimePermissionRequest());
                OnAcceptRequestCommand = new Command(async () => await AcceptOvertimePermissionRequest());
                OnRejectRequestCommand = new Command(async () => await RejectOvertimePermissionRequest());
                OnCancellRequestCommand = new Command(async () => await CancelOvertimePermissionRequest());
            }

            // This command is the same on both paths, but LoadAndDisplayPDF reads Request, which
            // only the vacation/mission path fills.
            OnDownloadFileCommand = new Command(async () => await LoadAndDisplayPDF());
            // Get Waiting Request
            OnGetRequestDetailsCommand.Execute(null);

            if (IsUpdated)
            {
                IsUpdateRequest = true;
            }
            else
            {
                IsStatusText = true;
                // Cancel is offered only when Status is 0 or 4 and Steps is 0; for example, Status
                // 4 with Steps 1 leaves IsCancelRequest false. With a null requestModel, the
                // lifted comparisons are false and nothing is set.
                if (requestModel?.Status == 0 || requestModel?.Status == 4)
                {
                    if (requestModel?.Steps == 0)
                    {
                        IsCancelRequest = true;
                    }
                }
                // A null or empty WaitingFor leaves IsWaitingFor false.
                if (string.IsNullOrEmpty(requestModel?.WaitingFor) == false)
                {
                    IsWaitingFor = true;
                }
            }
        }

        #endregion

        #region Public Properties
        public MyRequestModel WaitingRequest
        {
            get => _waitingRequest;
            set => SetProperty(ref _waitingRequest, value);
        }

        public VacationModel Request
        {
            get => _request;
            set => SetProperty(ref _request, value);
        }

        public OvertimePermissionRequestModel OPRequest
        {
            get => _oPRequest;
            set => SetProperty(ref _oPRequest, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public bool IsUpdateRequest
        {
            get => _isUpdateRequest;
            set => SetProperty(ref _isUpdateRequest, value);
        }
        public bool IsCancelRequest
        {
            get => _isCancelRequest;
            set => SetProperty(ref _isCancelRequest, value);
        }
        public bool IsStatusText
        {
            get => _isStatusText;
            set => SetProperty(ref _isStatusText, value);
        }
        public bool IsWaitingFor
        {
            get => _isWaitingFor;
            set => SetProperty(ref _isWaitingFor, value);
        }
        public bool IsInsteadVacation
        {
            get => _isInsteadVacation;
            set => SetProperty(ref _isInsteadVacation, value);
        }
        public bool IsAttachment
        {
            get => _isAttachment;
            set => SetProperty(ref _isAttachment, value);
        }
        public byte[] Data
        {
            get => _data;
            set => SetProperty(ref _data, value);
        }
        public string Filename
        {
            get => _filename;
            set => SetProperty(ref _filename, value);
        }
        #endregion

        #region Public Methods

        //Vacation Request
        public async Task LoadVacationMissionRequest()
        {
            // Get Request DataAPI Call
            IsBusy = true;
            // Details are fetched by the summary's serial, and the two flags below are recomputed
            // from the result on every load.
            Request = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(WaitingRequest.serial);
            IsBusy = false;

            // A null Request or a null LeaveType yields null, which is not true, so the flag is
            // cleared.
            if (Request?.LeaveType?.ToLower().Contains("instead") == true)
            {
                // The match is case-insensitive because LeaveType is lower-cased first, so a value
                // such as "Instead Day" sets the flag.
                IsInsteadVacation = true;
            }
            else
            {
                IsInsteadVacation = false;
            }
            // IsAttachment becomes true only for a non-null, non-empty Data; an empty array gives
            // false, just as null does.
            if (Request?.Data != null)
            {
                if (Request?.Data?.Length > 0)
                {
                    IsAttachment = true;
                }
                else
                {
                    IsAttachment = false;
                }
            }
            else
            {
                IsAttachment = false;
            }
        }
        //Overtime and Permission
        public async Task LoadOvertimePermissionRequest()
        {
            // Get Request DataAPI Call
            IsBusy = true;
            // Only the detail model is loaded on this path; no flags are derived from it.
            OPRequest = await HrManger.DefaultManager.GetOvertimePermissionDetailsAsync(WaitingRequest.serial);
            IsBusy = false;
        }

        /// <summary>
        /// Sends the loaded Request's own Status and Steps back unchanged. Type "V" goes to the
        /// vacation update and any other Type, null included, goes to the mission update. A Request
        /// that is still null throws here and ends in the generic popup.
        /// </summary>
        public async Task AcceptVacationMissionRequest()
        {
            try
            {
                IsBusy = true;
                string response = string.Empty;
                if (Request.Type == "V")
                {
                    response = await HrManger.DefaultManager.UpdateVacationRequestAsync((Request.serial), Convert.ToInt32(Request.Status), Convert.ToInt32(Request.Steps), string.Empty);
                }
                else
                {
                    response = await HrManger.DefaultManager.UpdateMissionRequestAsync(Request.serial, Convert.ToInt32(Request.Status), Convert.ToInt32(Request.Steps));
                }
                IsBusy = false;
                // Success is found by a case-insensitive substring test on the server text. A null
                // response throws in ToLower and also reaches the catch. Any other text is shown
                // as it is, and the page stays open.
                if (response.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    var popup = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await PopupNavigation.Instance.PushAsync(popup);
                }
            }
            catch
            {
                // Every exception in the try, including one from the popup or navigation calls,
                // lands here; IsBusy is cleared first so the busy state does not stick.
                IsBusy = false;
                var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }

        /// <summary>
        /// Same flow as the vacation accept, but on OPRequest: Type "O" goes through the HrManger
        /// overtime update and any other Type through PermissionManger.
        /// </summary>
        public async Task AcceptOvertimePermissionRequest()
        {
            try
            {
                IsBusy = true;
                string response = string.Empty;
                if (OPRequest.Type == "O")
                {
                    response = await HrManger.DefaultManager.UpdateOvertimeRequestAsync(OPRequest.serial, Convert.ToInt32(OPRequest.Status), Convert.ToInt32(OPRequest.Steps));
                }
                else
                {
                    response = await PermissionManger.DefaultManager.UpdatePermissionRequestAsync(OPRequest.serial, Convert.ToInt32(OPRequest.Status), Convert.ToInt32(OPRequest.Steps));
                }
                IsBusy = false;
                if (response.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    var popup = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await PopupNavigation.Instance.PushAsync(popup);
                }
            }
            catch
            {
                IsBusy = false;
                var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }

        /// <summary>
        /// Rejection differs by Type. A vacation ("V") is not updated here: RejectionReasonPopup is
        /// opened with its serial and steps, and this page stays open. Any other type is sent as a
        /// mission update with status value 2.
        /// </summary>
        public async Task RejectVacationMissionRequest()
        {
            try
            {
                if (Request.Type == "V")
                {
                    var popup = new RejectionReasonPopup(_navigation, Request.serial, Convert.ToInt32(Request.Steps), false);
                    await PopupNavigation.Instance.PushAsync(popup);
                }
                else
                {
                    IsBusy = true;
                    // The fixed value 2 replaces Request.Status; it is the same value that
                    // RejectOvertimePermissionRequest sends.
                    var response = await HrManger.DefaultManager.UpdateMissionRequestAsync(Request.serial, 2, Convert.ToInt32(Request.Steps));
                    IsBusy = false;
                    if (response.ToLower().Contains("saved successfully"))
                    {
                        await _navigation.PopAsync();
                    }
                    else
                    {
                        var popup = new SimpleDialogNoTitleInverse("pelbeVo", response);
                        await PopupNavigation.Instance.PushAsync(popup);
                    }
                }
            }
            catch
            {
                IsBusy = false;
                var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }

        /// <summary>
        /// Like AcceptOvertimePermissionRequest, except that the fixed status value 2 is sent in
        /// place of OPRequest.Status.
        /// </summary>
        public async Task RejectOvertimePermissionRequest()
        {
            try
            {
                IsBusy = true;
                string response = string.Empty;
                if (OPRequest.Type == "O")
                {
                    response = await HrManger.DefaultManager.UpdateOvertimeRequestAsync(OPRequest.serial, 2, Convert.ToInt32(OPRequest.Steps));
                }
                else
                {
                    response = await PermissionManger.DefaultManager.UpdatePermissionRequestAsync(OPRequest.serial, 2, Convert.ToInt32(OPRequest.Steps));
                }
                IsBusy = false;
                if (response.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    var popup = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await PopupNavigation.Instance.PushAsync(popup);
                }
            }
            catch
            {
                IsBusy = false;
                var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }

        /// <summary>
        /// Cancel sends the fixed status value 3 with the request's current Steps. The vacation
        /// call passes string.Empty as its last argument, as the accept does.
        /// </summary>
        public async Task CancelVacationMissionRequest()
        {
            try
            {
                IsBusy = true;
                string response = string.Empty;
                if (Request.Type == "V")
                {
                    response = await HrManger.DefaultManager.UpdateVacationRequestAsync((Request.serial), 3, Convert.ToInt32(Request.Steps), string.Empty);
                }
                else
                {
                    response = await HrManger.DefaultManager.UpdateMissionRequestAsync(Request.serial, 3, Convert.ToInt32(Request.Steps));
                }
                IsBusy = false;
                if (response.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    var popup = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await PopupNavigation.Instance.PushAsync(popup);
                }
            }
            catch
            {
                IsBusy = false;
                var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }

        /// <summary>
        /// Also sends the fixed status value 3, routed by OPRequest.Type like the other
        /// overtime/permission actions.
        /// </summary>
        public async Task CancelOvertimePermissionRequest()
        {
            try
            {
                IsBusy = true;
                string response = string.Empty;
                if (OPRequest.Type == "O")
                {
                    response = await HrManger.DefaultManager.UpdateOvertimeRequestAsync(OPRequest.serial, 3, Convert.ToInt32(OPRequest.Steps));
                }
                else
                {
                    response = await PermissionManger.DefaultManager.UpdatePermissionRequestAsync(OPRequest.serial, 3, Convert.ToInt32(OPRequest.Steps));
                }
                IsBusy = false;
                if (response.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    var popup = new SimpleDialogNoTitleInverse("pelbeVo", response);
                    await PopupNavigation.Instance.PushAsync(popup);
                }
            }
            catch
            {
                IsBusy = false;
                var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }

        /// <summary>
        /// Asks for storage-read permission, then lets the user pick a file and keeps its name and
        /// bytes in Filename and Data. If the permission is still not granted after the
        /// check-and-request, it shows a notice and asks once more, then opens the picker whatever
        /// that second request returns.
        /// </summary>
        async Task AttachFile()
        {
            try
            {
                var readStatus = await CheckAndRequestPermissionAsync(new Permissions.StorageRead());
                if (readStatus != PermissionStatus.Granted)
                {
                    if (readStatus != PermissionStatus.Granted)
                    {
                        var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Need to access your phone storage!");
                        await PopupNavigation.Instance.PushAsync(popup);
                    }

                    await new Permissions.StorageRead().RequestAsync();
                }

                FileData fileData = await CrossFilePicker.Current.PickFile();
                // A null pick result leaves Filename and Data unchanged and shows a message in
                // both languages.
                if (fileData == null)
                {
                    var popup = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't attach your file!" + Environment.NewLine + "عذرا ، لم نتمكن من إرفاق ملفك!");
                    await PopupNavigation.Instance.PushAsync(popup);
                    return;
                }
                Filename = fileData.FileName;
                Data = fileData.DataArray;
            }
            catch (Exception ex)
            {
                // The raw exception message is what the user sees.
                var popup = new SimpleDialogNoTitleInverse("pelbeVo", ex.Message);
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }

        public async Task LoadAndDisplayPDF()
        {
            try
            {
                // A null Request or ContentType makes the Uri constructor throw
                // ArgumentNullException, and a relative string throws UriFormatException. Either
                // one is only written to the console, and nothing opens.
                var uri = new Uri(Request?.ContentType);
                await Browser.OpenAsync(uri.AbsoluteUri.Replace("file:///D:/home/site/wwwroot", Constants.WebApiUrl));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Checks first and prompts only when the permission is not already granted, so a granted
        /// permission shows no dialog. Returns the status from whichever of the check or the
        /// request ran last.
        /// </summary>
        public async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(T permission)
                where T : Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            if (status != PermissionStatus.Granted)
                status = await permission.RequestAsync();

            return status;
        }
        #endregion
    }
}

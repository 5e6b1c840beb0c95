/*
 * Drives a detail screen for one submitted request from one of two families: vacation/mission or
 * overtime/permission. The constructor chooses which load, cancel and resubmit methods the
 * commands run, so a given instance fills only one of Request or OPRequest. The load methods fetch
 * details by WaitingRequest.serial and turn status, step count and WaitingFor into the bool flags
 * the view binds to. Cancel and resubmit then read the loaded model, so they depend on a load
 * having run first. Outcomes are shown either by popping the page or by pushing a popup dialog.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Rg.Plugins.Popup.Services;
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// Every property setter below goes through the base SetProperty, so bound views are updated
    /// through that path rather than by writing fields directly.
    /// </summary>
    public class EditRequestViewModel : ObservableObject
    {
        #region Fileds
        private MyRequestModel _waitingRequest;
        private VacationModel _request;
        private OvertimePermissionRequestModel _oPRequest;
        /// <summary>
        /// Of these flags, IsCancelRequest, IsStatusText, IsReSubmit and IsRejectedBy are only ever
        /// set to true in this class, while IsWaitingFor can be switched back off by the rejection
        /// branches.
        /// </summary>
        private bool _isBusy, _isCancelRequest, _isStatusText, _isWaitingFor, _isReSubmit, _isRejectedBy;
        private string _rejectedBy;
        private bool _isInsteadVacation;
        private bool _isAttachment;
        private byte[] _data;
        private string _filename;
        #endregion
        #region Props
        public ICommand OnGetRequestDetailsCommand { get; private set; }
        public ICommand OnAcceptRequestCommand { get; private set; }
        public ICommand OnRejectRequestCommand { get; private set; }
        public ICommand OnCancellRequestCommand { get; private set; }
        public ICommand OnDownloadFileCommand { get; private set; }
        public ICommand OnResubmitRequestCommand { get; private set; }
        INavigation _navigation { get; set; }
        #endregion
        #region Init
        /// <summary>
        /// The isVacationMission flag fixes the request family for the life of the instance: the
        /// details, cancel and resubmit commands are all bound to that same family, while the
        /// download command is shared by both.
        /// </summary>
        public EditRequestViewModel(INavigation navigation, MyRequestModel requestModel, bool isVacationMission) : base(true)
        {
            _navigation = navigation;
            WaitingRequest = requestModel;
            if (isVacationMission)
            {
                OnGetRequestDetailsCommand = new Command(async () =>
                 await LoadVacationMissionRequest());
                OnCancellRequestCommand = new Command(async () =>
                 await CancelVacationMissionRequest());
                // The resubmit commands call async void methods, so the command returns before the
                // page push finishes.
                OnResubmitRequestCommand = new Command(() => ResubmitVacationMisson());
            }
            else
            {
                OnGetRequestDetailsCommand = new Command(async () =>
                 await LoadOvertimePermissionRequest());
                OnCancellRequestCommand = new Command(async () =>
                 await CancelOvertimePermissionRequest());
                OnResubmitRequestCommand = new Command(() => ResubmitOvertimePermission());
            }
            OnDownloadFileCommand = new Command(async () =>
             await LoadAndDisplayPDF());

        }
        #endregion

        #region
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
        public string RejectedBy
        {
            get => _rejectedBy;
            set => SetProperty(ref _rejectedBy, value);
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
        #region Vacation And Mission 

        /// <summary>
        /// Fetches the vacation or mission details and derives the view flags from them. Any
        /// exception is swallowed, so flags already set before the failure keep their values.
        /// </summary>
        public async Task LoadVacationMissionRequest()
        {
            try
            {
                IsBusy = true;
                Request = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(WaitingRequest.serial);

                IsBusy = false;
                // A null Request or a null LeaveType counts as not an instead vacation, so the
                // remaining flags are still set.
                if (Request?.LeaveType?.ToLower().Contains("instead") == true)
                {
                    IsInsteadVacation = true;
                }
                else
                {
                    IsInsteadVacation = false;
                }
                // IsAttachment is true only when Data is non-null and has at least one byte; a
                // zero-length array counts as no attachment.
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
                IsStatusText = true;
                // Cancelling is offered only for status 0 or 4 while Steps is 0; for example,
                // status 4 with Steps 1 leaves IsCancelRequest unchanged.
                if (Request?.Status == 0 || Request?.Status == 4)
                {
                    if (Request?.Steps == 0)
                    {
                        IsCancelRequest = true;
                    }
                }

                if (!string.IsNullOrEmpty(Request?.WaitingFor))
                {
                    IsWaitingFor = true;
                }

                // These branches run after the WaitingFor check on purpose, so they can override
                // it. For example, with status 2 and WaitingFor set, IsWaitingFor goes true and
                // then false, the same WaitingFor text is shown as RejectedBy instead, and
                // resubmission is enabled.
                if (Request?.Status == 5)
                {
                    IsWaitingFor = false;
                    IsRejectedBy = true;
                    // For status 5 the rejecter label is a fixed word rather than a person:
                    // "System" in a left-to-right layout, and its right-to-left counterpart
                    // otherwise.
                    RejectedBy = CultureSettings.LayoutDirectionService.LayoutDirection == LayoutDirection.LeftToRight ? "System" : "النظام";
                }
                else if (Request?.Status == 2)
                {
                    IsWaitingFor = false;
                    IsRejectedBy = true;
                    IsReSubmit = true;
                    RejectedBy = Request?.WaitingFor;

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Needs Request to be loaded. Type "V" goes to the vacation update, which takes an extra
        /// empty string argument; any other type goes to the mission update. Both calls send the
        /// fixed code 3 together with the current Steps converted to int.
        /// </summary>
        public async Task CancelVacationMissionRequest()
        {
            try
            {
                IsBusy = true;
                string result;
                if (Request.Type == "V")
                {
                    result = await HrManger.DefaultManager.UpdateVacationRequestAsync(Request.serial,
                       3, Convert.ToInt32(Request.Steps), string.Empty);
                }
                else
                {
                    result = await HrManger.DefaultManager.UpdateMissionRequestAsync(Request.serial,
                      3, Convert.ToInt32(Request.Steps));
                }
                IsBusy = false;
                // Success is recognised only by the reply text containing "saved successfully" in
                // any letter case, and the page is then popped. Any other reply is shown to the
                // user exactly as the server returned it.
                if (result.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", result);
                    await PopupNavigation.Instance.PushAsync(dialog);
                }
            }
            catch
            {
                // Any thrown failure ends up here, including a null Request or a null reply, since
                // result.ToLower would then throw. A fixed bilingual message is shown in that
                // case.
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog);
            }
        }
        #endregion

        #region Overtime And Permission
        /// <summary>
        /// Works like the vacation load but on OPRequest, and skips the instead-vacation and
        /// attachment flags because this family does not set them.
        /// </summary>
        public async Task LoadOvertimePermissionRequest()
        {
            try
            {
                IsBusy = true;
                OPRequest = await HrManger.DefaultManager.GetOvertimePermissionDetailsAsync(WaitingRequest.serial);

                IsBusy = false;
                IsStatusText = true;
                // Uses the same cancel rule as the vacation path: status 0 or 4 together with
                // Steps 0.
                if (OPRequest?.Status == 0 || OPRequest?.Status == 4)
                {
                    if (OPRequest?.Steps == 0)
                    {
                        IsCancelRequest = true;
                    }
                }
                if (!string.IsNullOrEmpty(OPRequest?.WaitingFor))
                {
                    IsWaitingFor = true;
                }

                // Again placed after the WaitingFor check, so a rejection turns IsWaitingFor back
                // off.
                if (OPRequest?.Status == 5)
                {
                    IsWaitingFor = false;
                    IsRejectedBy = true;
                    RejectedBy = CultureSettings.LayoutDirectionService.LayoutDirection == LayoutDirection.LeftToRight ? "System" : "النظام";

                }
                else if (OPRequest?.Status == 2)
                {
                    IsWaitingFor = false;
                    IsRejectedBy = true;
                    IsReSubmit = true;
                    RejectedBy = OPRequest?.WaitingFor;

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Type "O" is sent through HrManger's overtime update. Any other type goes through
        /// PermissionManger instead. Both receive the fixed code 3 and the current Steps.
        /// </summary>
        public async Task CancelOvertimePermissionRequest()
        {
            try
            {
                IsBusy = true;
                string result;
                if (OPRequest.Type == "O")
                {
                    result = await HrManger.DefaultManager.UpdateOvertimeRequestAsync(OPRequest.serial,
                       3, Convert.ToInt32(OPRequest.Steps));
                }
                else
                {
                    result = await PermissionManger.DefaultManager.UpdatePermissionRequestAsync(OPRequest.serial,
                     3, Convert.ToInt32(OPRequest.Steps));
                }
                IsBusy = false;
                // Uses the same success test and the same dialog fallback as the vacation cancel.
                if (result.ToLower().Contains("saved successfully"))
                {
                    await _navigation.PopAsync();
                }
                else
                {
                    var dialog = new SimpleDialogNoTitleInverse("pelbeVo", result);
                    await PopupNavigation.Instance.PushAsync(dialog);
                }
            }
            catch
            {
                IsBusy = false;
                var dialog = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!" + Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
                await PopupNavigation.Instance.PushAsync(dialog);
            }
        }
        #endregion
        #region Resubmit Action
        /// <summary>
        /// Reopens the matching request form, pre-filled with the loaded model: "V" opens the
        /// vacation page and "M" opens the mission page. A null Request or any other type does
        /// nothing.
        /// </summary>
        public async void ResubmitVacationMisson()
        {
            if (Request?.Type == "V")
            {
                await _navigation.PushAsync(new VacationRequestPage(Request));

            }
            else if (Request?.Type == "M")
            {
                await _navigation.PushAsync(new MissionRequestPage(Request));
            }
        }
        /// <summary>
        /// "O" opens the overtime form and "L" opens the permission form. A null OPRequest or any
        /// other type leaves navigation unchanged.
        /// </summary>
        public async void ResubmitOvertimePermission()
        {
            if (OPRequest?.Type == "O")
            {
                await _navigation.PushAsync(new OvertimeRequestPage(OPRequest));
            }
            else if (OPRequest?.Type == "L")
            {
                await _navigation.PushAsync(new PermissionRequestPage(OPRequest));
            }
        }
        #endregion
        #region Load File
        /// <summary>
        /// Treats Request.ContentType as an absolute URI. Its server-local file prefix is swapped
        /// for Constants.WebApiUrl, and the result is opened in the browser. For example, a file
        /// URI under that prefix ending in /uploads/a.pdf becomes WebApiUrl followed by
        /// /uploads/a.pdf. Failures, such as a null or malformed ContentType, are only written to
        /// the console.
        /// </summary>
        public async Task LoadAndDisplayPDF()
        {
            try
            {
                Uri fileUri = new Uri(Request?.ContentType);
                await Browser.OpenAsync(fileUri.AbsoluteUri.Replace("file:///D:/home/site/wwwroot", Constants.WebApiUrl));
            }
            catch (Exception e)
            {

                Console.WriteLine(e.Message);
            }
        }
        #endregion
        #region Permissions
        /// <summary>
        /// Asks the user only when the permission is not already granted, and returns the final
        /// status, which may still be something other than Granted after the prompt.
        /// </summary>
        public async Task<PermissionStatus> CheckAndRequestPermissionAsync<T>(T permission)
           where T : Xamarin.Essentials.Permissions.BasePermission
        {
            var status = await permission.CheckStatusAsync();
            if (status != PermissionStatus.Granted)
            {
                status =
                    await permission.RequestAsync();
            }
            return status;
        }
        #endregion
    }




}

/*
 * Wraps calls to the HR web service behind one shared instance. A Refit client for IHrService is
 * built once from Constants.WebApiUrl. Each async method gives its call a 30-second cancellation
 * token and catches every exception. Request data comes from the argument or from the global
 * App.Employee and UserSettings state, so that state must be filled before the list and update
 * calls run. Failures never reach the caller: submit and update calls return the server's string
 * or a fixed apology text, lookups return null, and the waiting-count call writes 0 into
 * UserSettings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Globalization;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Refit;
using Xamarin.Essentials;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace pelbeVo
{
    public class HrManger
    {
        /// <summary>
        /// Refit-generated client for IHrService, assigned once in the private constructor and
        /// shared by every method, so all calls go to the base URL read at that moment.
        /// </summary>
        IHrService hrService;

        #region Contructor

        /// <summary>
        /// Private, so the only instance is the one the static field below creates; the base URL is
        /// taken from CurrentService once, here, and a value read later is not picked up by this
        /// client.
        /// </summary>
        HrManger() => hrService = RestService.For<IHrService>(CurrentService);

        /// <summary>
        /// Callers share this one instance and its client rather than building their own.
        /// </summary>
        public static HrManger DefaultManager
        {
            get => defaultInstance;
            private set => defaultInstance = value;
        }
        /// <summary>
        /// Created by the static field initializer before DefaultManager is first read.
        /// </summary>
        static HrManger defaultInstance = new HrManger();

        #endregion Contructor

        #region Refit
        /// <summary>
        /// Evaluated on each read, but within this class only the constructor reads it.
        /// </summary>
        public string CurrentService { get { return Constants.WebApiUrl; } }

        /// <summary>
        /// Posts a vacation request and returns the server's reply text as is. On any failure,
        /// including the 30-second token firing, it returns a fixed apology instead, so callers can
        /// tell success from failure only by the text.
        /// </summary>
        public async Task<string> AddVacationRequestAsync(AzureVacations vacation)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                // CancelAfter starts the 30-second clock now; if the service call is still running
                // when it fires, the request is cancelled and the resulting exception lands in the
                // catch below.
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(vacation);
                response = await hrService.AddVacation(vacation,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Fallback text is an English sentence, then a line in Arabic joined by
                // Environment.NewLine; the same text is returned by the other submit and update
                // methods here.
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Same pattern as AddVacationRequestAsync but sent through AddMission; missions travel in
        /// the same AzureVacations type used for vacations.
        /// </summary>
        public async Task<string> AddMissionRequestAsync(AzureVacations mission)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(mission);
                response = await hrService.AddMission(mission,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Edits an existing mission: unlike AddMissionRequestAsync it takes an
        /// AzureVacationsMissions object and calls UpdateEditMission, with the same timeout and
        /// fallback text.
        /// </summary>
        public async Task<string> EditUpdateMissionRequestAsync(AzureVacationsMissions mission)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(mission);
                response = await hrService.UpdateEditMission(mission,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Submits an AzureLateOvertimes record through AddOverTime;
        /// PermissionManger.AddPermissionRequestAsync sends the same type to a different service.
        /// </summary>
        public async Task<string> AddOvertimeRequestAsync(AzureLateOvertimes Overtime)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(Overtime);
                response = await hrService.AddOverTime(Overtime,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Fetches a VacationModel for the current site, the signed-in employee's postal code and
        /// the stored manager mail, and returns null on failure, so callers must null-check.
        /// </summary>
        public async Task<VacationModel> GetVacationReplacementTypesBalanceAsync()
        {
            VacationModel response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                // App.Employee is read with ?., so a missing employee sends a null postal code
                // instead of throwing.
                response = await hrService.GetReplacmentVacTypes(UserSettings.Site, App.Employee?.PostalCode, UserSettings.ManagerMail,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Submits a shift-change request through ChangingShift, with the same 30-second limit and
        /// apology fallback.
        /// </summary>
        public async Task<string> AddChangingShiftRequestAsync(AzureChangingShift shift)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(shift);
                response = await hrService.ChangingShift(shift,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Submits an AzurePenalty through AddPenalty; a failure yields the shared apology text.
        /// </summary>
        public async Task<string> AddPenaltyRequestAsync(AzurePenalty penalty)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(penalty);
                response = await hrService.AddPenalty(penalty,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Lists the signed-in employee's own requests by postal code. A null App.Employee passes a
        /// null code to the service, and any failure yields null rather than an empty list.
        /// </summary>
        public async Task<List<MyRequestModel>> GetMyRequestAsync()
        {
            List<MyRequestModel> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetMyRequest(App.Employee?.PostalCode,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Lists vacation requests awaiting the current user's action, keyed by site, display name,
        /// mail and department. App.Employee is dereferenced without ?. here, so a missing employee
        /// throws inside the try and the method returns null.
        /// </summary>
        public async Task<List<MyRequestModel>> GetWaitingVacationRequestAsync()
        {
            List<MyRequestModel> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetWaitingVacationRequest(UserSettings.Site, App.Employee.DisplayName, App.Employee.Mail, App.Employee.Department, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Mission counterpart of GetWaitingVacationRequestAsync, with the same four arguments and
        /// null on failure.
        /// </summary>
        public async Task<List<MyRequestModel>> GetWaitingMissionRequestAsync()
        {
            List<MyRequestModel> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetWaitingMissionRequest(UserSettings.Site, App.Employee.DisplayName, App.Employee.Mail, App.Employee.Department, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Overtime counterpart of the waiting-vacation lookup, with the same arguments and null on
        /// failure.
        /// </summary>
        public async Task<List<MyRequestModel>> GetWaitingOvertimeRequestAsync()
        {
            List<MyRequestModel> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetWaitingOvertimeRequest(UserSettings.Site, App.Employee.DisplayName, App.Employee.Mail, App.Employee.Department, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Unlike the other waiting lookups, this one sends no site, only display name, mail and
        /// department.
        /// </summary>
        public async Task<List<MyRequestModel>> GetWaitingChangingRequestAsync()
        {
            List<MyRequestModel> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetWaitingChangingRequest(App.Employee.DisplayName, App.Employee.Mail, App.Employee.Department, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Penalty counterpart of the waiting-vacation lookup, including the site argument.
        /// </summary>
        public async Task<List<MyRequestModel>> GetWaitingPenaltiesRequestAsync()
        {
            List<MyRequestModel> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetWaitingPenaltiesRequest(UserSettings.Site, App.Employee.DisplayName, App.Employee.Mail, App.Employee.Department, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Loads one vacation or mission by its serial; the same VacationModel type serves both,
        /// and null means the call failed.
        /// </summary>
        public async Task<VacationModel> GetVacationMissionDetailsAsync(int serial)
        {
            VacationModel response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetVacationMissionDetails(serial, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Loads one overtime or permission request by serial, returning null on failure.
        /// </summary>
        public async Task<OvertimePermissionRequestModel> GetOvertimePermissionDetailsAsync(int serial)
        {
            OvertimePermissionRequestModel response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetOvertimePermissionDetails(serial, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Records a decision on a vacation: status and steps go to the service as given, together
        /// with the approver's display name and mail. The manager mail falls back to a fixed
        /// address when UserSettings.ManagerMail is null or empty, so the service never receives a
        /// blank one. App.Employee is read with ?., so a missing employee sends nulls instead of
        /// failing.
        /// </summary>
        public async Task<string> UpdateVacationRequestAsync(int serial, int status, int steps, string rejectionReason)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.UpdateVacation(serial, App.Employee?.DisplayName,string.IsNullOrEmpty(UserSettings.ManagerMail)? "manager@hr-portal.example": UserSettings.ManagerMail, status, steps, App.Employee?.Mail, rejectionReason,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Same as UpdateVacationRequestAsync with an extra endDate argument, passed to
        /// UpdateMedicalVacation ahead of the rejection reason.
        /// </summary>
        public async Task<string> UpdateMedicalVacationRequestAsync(int serial, int status, int steps, DateTime endDate, string rejectionReason)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.UpdateMedicalVacation(serial, App.Employee?.DisplayName, string.IsNullOrEmpty(UserSettings.ManagerMail) ? "manager@hr-portal.example" : UserSettings.ManagerMail, status, steps, App.Employee?.Mail, endDate, rejectionReason, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Mission decision with the same manager-mail fallback as the vacation update, but no
        /// rejection reason is sent.
        /// </summary>
        public async Task<string> UpdateMissionRequestAsync(int serial, int status, int steps)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.UpdateMission(serial, App.Employee?.DisplayName, string.IsNullOrEmpty(UserSettings.ManagerMail) ? "manager@hr-portal.example" : UserSettings.ManagerMail, status, steps, App.Employee?.Mail,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Overtime decision with the same arguments and fallback as UpdateMissionRequestAsync.
        /// </summary>
        public async Task<string> UpdateOvertimeRequestAsync(int serial, int status, int steps)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.UpdateOvertime(serial, App.Employee?.DisplayName, string.IsNullOrEmpty(UserSettings.ManagerMail) ? "manager@hr-portal.example" : UserSettings.ManagerMail, status, steps, App.Employee?.Mail,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Shift-change decision: the status is a string here rather than a number with steps, and
        /// neither the manager mail nor the approver's mail is sent.
        /// </summary>
        public async Task<string> UpdateChangingRequestAsync(int serial, string status)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.UpdateChangingRequest(serial, App.Employee?.DisplayName, status,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Penalty decision with a string status, the manager-mail fallback and the approver's
        /// mail, but no steps count.
        /// </summary>
        public async Task<string> UpdatePenaltyRequestAsync(int serial, string status)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.UpdatePenaltyRequest(serial, App.Employee?.DisplayName,string.IsNullOrEmpty(UserSettings.ManagerMail)? "manager@hr-portal.example": UserSettings.ManagerMail, status, App.Employee?.Mail,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Returns the signed-in employee's data for the current site, or null on any failure; the
        /// awaited result is returned straight from inside the try.
        /// </summary>
        public async Task<EmployeeData> GetArEmployeeDataAsync()
        {
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                return await hrService.GetArEmployeeData(App.Employee?.PostalCode, UserSettings.Site,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Looks up an employee by the given postal code through the same GetArEmployeeData call,
        /// passing an empty string where GetArEmployeeDataAsync passes UserSettings.Site.
        /// </summary>
        public async Task<EmployeeData> GetEmployeeDataAsync(string PostalCode)
        {
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                return await hrService.GetArEmployeeData(PostalCode,"",token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Saves device details for the employee; unlike the other submit methods it returns null,
        /// not the apology text, when the call fails.
        /// </summary>
        public async Task<string> SaveEmployeeDeviceInfoAsync(AzureEmployeeDevices device)
        {
             try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(device);
                return await hrService.SaveEmployeeDeviceInfo(device,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Fetches the employee's notifications by postal code; App.Employee is read without ?., so
        /// a missing employee ends in the catch and the method returns null.
        /// </summary>
        public async Task<List<NotificationMSGs>> GetMyNotificationsAsync()
        {
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                return await hrService.GetMyNotification(App.Employee.PostalCode,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Returns no result: it awaits the send but swallows every exception, so a failed send
        /// shows only in the console output.
        /// </summary>
        public async Task SendNotificationMSGAsync(NotificationMSGs notification)
        {
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(notification);
                await hrService.SendNotification(notification,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// The site string "HQ" selects the HQ endpoint; every other site, including null, goes to
        /// the Sadat endpoint with the site passed along. Dates are sent as MM/dd/yyyy in the
        /// invariant culture, e.g. 5 March 2024 becomes "03/05/2024". The separator is always '/'
        /// and the year is Gregorian, whatever the device culture.
        /// </summary>
        public async Task<List<TimesheetModel>> GetMyTimeSheetAsync(DateTime startDate, DateTime endDate)
        {
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                // The comparison is ordinal and case-sensitive, so a site stored as hq, or with
                // extra spaces, takes the Sadat branch.
                if (UserSettings.Site == "HQ")
                    return
                        await hrService.GetHQTimeSheet(App.Employee?.PostalCode, startDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), endDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),token);
                return
                    await hrService.GetSadatTimeSheet(UserSettings.Site, App.Employee?.PostalCode, startDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), endDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Returns nothing; the count is written into UserSettings.RequestCount and is queried by
        /// UserSettings.Mail rather than App.Employee.Mail.
        /// </summary>
        public async Task GetMyWaitingCountAsync()
        {
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                UserSettings.RequestCount = await hrService.GetWaitingCount(UserSettings.Mail,token);
            }
            catch (Exception ex)
            {
                // A failed refresh resets the stored count to 0, so the previous value is not kept
                // after an error.
                UserSettings.RequestCount = 0;
                Console.WriteLine(ex.Message);
            }

        }
        /// <summary>
        /// Submits an HSEUnsafeWork report through AddHseRequest, returning the reply or the shared
        /// apology text.
        /// </summary>
        public async Task<string> AddHSERequestAsync(HSEUnsafeWork request)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(request);
                response = await hrService.AddHseRequest(request,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        /// <summary>
        /// Lists HSE reports waiting on the current user's mail; a missing App.Employee throws
        /// inside the try and yields null.
        /// </summary>
        public async Task<List<HSEUnsafeWork>> GetWaitingHseRequestAsync()
        {
            List<HSEUnsafeWork> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetWaitingHseRequest(App.Employee.Mail,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Loads one report as HSEUnsafeWorkRl by reportId, or null on failure.
        /// </summary>
        public async Task<HSEUnsafeWorkRl> GetHseRequestDetailsAsync(int reportId)
        {
            HSEUnsafeWorkRl response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await hrService.GetHseRequestDetails(reportId, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Sends an evaluated report through EvaluateHseWork; its failure text is English only and
        /// differs from the text the submit methods return.
        /// </summary>
        public async Task<string> EvaluateHSERequestAsync(HSEUnsafeWorkRl request)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(request);
                response = await hrService.EvaluateHseWork(request,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't save this request now please try again later!";
            }
            return response;
        }
        /// <summary>
        /// Completes a report by sending the request body together with reportId to AddHsePrceduer,
        /// with the same English-only fallback as EvaluateHSERequestAsync.
        /// </summary>
        public async Task<string> FinishHSERequestAsync(HSEUnsafeWorkRl request, int reportId)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                string jsonForm = JsonConvert.SerializeObject(request);
                response = await hrService.AddHsePrceduer(request,reportId,token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't save this request now please try again later!";
            }
            return response;
        }
        #endregion Refit
    }
}

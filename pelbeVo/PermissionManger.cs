/*
 * Handles permission and attendance calls through one shared instance. Most methods use a Refit
 * IPermissionService client built once from Constants.WebApiUrl and follow the same pattern as
 * HrManger: a 30-second cancellation token, every exception caught, and the server's reply, an
 * apology string or null returned. The two attendance lookups instead post JSON with their own
 * HttpClient to fixed paths under the same base URL. The waiting and update calls read the
 * signed-in user from App.Employee and UserSettings, which must be set first.
 */
using Newtonsoft.Json;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace pelbeVo
{
    public class PermissionManger
    {
        /// <summary>
        /// Refit client created in the private constructor and shared by the Refit-based methods
        /// below.
        /// </summary>
        IPermissionService permissionService;

        #region Contructor

        PermissionManger() => permissionService = RestService.For<IPermissionService>(CurrentService);

        public static PermissionManger DefaultManager
        {
            get => defaultInstance;
            private set => defaultInstance = value;
        }
        /// <summary>
        /// Single instance built by the static initializer; its constructor reads the base URL
        /// once.
        /// </summary>
        static PermissionManger defaultInstance = new PermissionManger();

        #endregion Contructor

        #region Refit
        public string CurrentService { get { return Constants.WebApiUrl; } }

        /// <summary>
        /// Submits a permission as AzureLateOvertimes, the type HrManger uses for overtime,
        /// returning the server's reply or the English-and-Arabic apology.
        /// </summary>
        public async Task<string> AddPermissionRequestAsync(AzureLateOvertimes permission)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;

                string jsonForm = JsonConvert.SerializeObject(permission);
                response = await permissionService.AddPermission(permission,token);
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
        /// Bypasses Refit and CurrentService and posts to Constants.WebApiUrl plus a fixed path
        /// with a new HttpClient. There is no timeout token and no status
        /// check: the HTTP status code is never checked, so an error body is still deserialized. An
        /// empty or incompatible body can give null or a partly filled object instead of an
        /// exception.
        /// </summary>
        public async Task<AzureOvertimesPermissions> GetEmployeeAttendanceAsync(AzureOvertimesPermissions permission)
        {
            try
            {
                // A new HttpClient for this call, separate from the Refit client.
                var httpClient = new HttpClient();
                string data = JsonConvert.SerializeObject(permission);
                var content = new ByteArrayContent(Encoding.UTF8.GetBytes(data));
                // ByteArrayContent carries no content type of its own, so the JSON media type is
                // set here for the server to read the body as JSON.
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                // Plain string concatenation: Constants.WebApiUrl must end with a slash for this
                // path to form a valid URL.
                var response = await httpClient.PostAsync(Constants.WebApiUrl + "api/AzurePermissionsAtt/GetAtt", content);
                var output = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<AzureOvertimesPermissions>(output);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }
            return null;
        }
        /// <summary>
        /// Overtime twin of GetEmployeeAttendanceAsync, with the same request building and null on
        /// exception, posted to the overtime attendance path; like it, it sends no timeout token
        /// and deserializes the body whatever the status.
        /// </summary>
        public async Task<AzureOvertimesPermissions> GetEmployeeOvertimeAttAsync(AzureOvertimesPermissions overtime)
        {
            try
            {
                var httpClient = new HttpClient();
                string data = JsonConvert.SerializeObject(overtime);
                var content = new ByteArrayContent(Encoding.UTF8.GetBytes(data));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                var response = await httpClient.PostAsync(Constants.WebApiUrl + "api/AzureOvertimesAtt/GetAtt", content);
                var output = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<AzureOvertimesPermissions>(output);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }
            return null;
        }
        public async Task<List<MyRequestModel>> GetWaitingPermissionRequestAsync()
        {
            List<MyRequestModel> response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                // Dereferences App.Employee directly, so a missing employee throws inside the try
                // and the method returns null.
                response = await permissionService.GetWaitingPermissionRequest(UserSettings.Site, App.Employee.DisplayName, App.Employee.Mail, App.Employee.Department, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = null;
            }
            return response;
        }
        /// <summary>
        /// Permission decision with the same arguments and fixed manager-mail fallback as
        /// HrManger.UpdateMissionRequestAsync, returning the reply or the apology text.
        /// </summary>
        public async Task<string> UpdatePermissionRequestAsync(int serial, int status, int steps)
        {
            string response;
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var token = source.Token;
                response = await permissionService.UpdatePermission(serial, App.Employee?.DisplayName, string.IsNullOrEmpty(UserSettings.ManagerMail) ? "manager@hr-portal.example" : UserSettings.ManagerMail, status, steps, App.Employee?.Mail, token);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                response = "Sorry, We couldn't submit your request now please try again later!" +
                              Environment.NewLine + "لم نتمكن من تقديم طلبك الآن ، يرجى المحاولة مرة أخرى لاحقًا!";
            }
            return response;
        }
        #endregion Refit
    }
}

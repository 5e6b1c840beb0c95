/*
 * Signs a user in through a platform-supplied authenticator, then uses the returned access token
 * to call Microsoft Graph for the user's profile, their manager's mail and membership of one
 * group. Results go into shared static state: App.Employee holds the profile, and UserSettings
 * holds the token, the manager mail and the push-notification flag. The manager and group lookups
 * run only after a profile has been loaded. Signing out clears that state before asking the
 * authenticator and cookie service to end the session.
 */
namespace pelbeVo
{
	using Newtonsoft.Json;
	using System;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using System.Net.Security;
	using System.Security.Cryptography.X509Certificates;
	using System.Threading.Tasks;
	using Xamarin.Forms;

	public class MicrosoftAuthService
    {
        /// <summary>
        /// Replaced with a new instance by each Graph request method, so it always refers to the
        /// client of the most recent call.
        /// </summary>
        private HttpClient client;

        public static string author = "https://login.microsoftonline.com/common/oauth2/authorize";
        public static string clientId = "YOUR_CLIENT_ID";
        public static string authority = "https://login.microsoftonline.com/YOUR_TENANT_ID";
        public static string returnUri = "https://mobileapp.example/.auth/login/done";

        private static readonly string GraphUrl = Constants.GraphUrl + "beta/me/";
        private static readonly string ManagerGraphUrl = Constants.GraphUrl + "v1.0/me/manager";
        private static readonly string PushAdminUrl = Constants.GraphUrl + "v1.0/groups/YOUR_GROUP_ID/members";
        private const string graphResourceUri = "https://graph.microsoft.com/";

        public async Task OnSignInAsync()
        {
            // Cleared first so a failed or cancelled sign-in leaves no previous employee behind.
            App.Employee = null;
            try
            {
                var authResult =
                DependencyService.Get<IAuthenticator>().Authenticate(authority, graphResourceUri, clientId, returnUri);
                // The same task is awaited several times below; each await yields the same
                // completed result without re-running authentication.
                UserSettings.AccessToken = (await authResult)?.AccessToken;
                if (!string.IsNullOrEmpty((await authResult)?.AccessToken))
                {
                    // A null result means the profile request did not succeed, and the dependent
                    // lookups are then skipped.
                    App.Employee = await RefreshUserDataAsync((await authResult)?.AccessToken);
                    if (App.Employee != null)
                    {
                        await GetUserManagerAsync((await authResult)?.AccessToken);
                        await IsUserPushMember((await authResult)?.AccessToken);
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the inner exception's message when there is one, since it usually
                // describes the underlying cause better than the wrapper.
                await Application.Current.MainPage.DisplayAlert("Error", (ex.InnerException ?? ex).Message, "Ok");
            }
        }

        public async Task OnSignOutAsync()
        {
            try
            {
                // Local state is cleared before the remote logout, so the app is signed out
                // locally even if logout or cookie clearing throws; those exceptions are
                // discarded.
                App.Employee = null;
                UserSettings.ClearAllData();
                await DependencyService.Get<IAuthenticator>().Logout(authority, graphResourceUri, clientId, returnUri);
                DependencyService.Get<INativeCookieService>().ClearCookies();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns null on any non-success status; network or deserialization exceptions are not
        /// caught here and reach the catch in OnSignInAsync.
        /// </summary>
        private async Task<User> RefreshUserDataAsync(string token)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                client = new HttpClient(new HttpClientHandler());
            }
            else
            {
                client = new HttpClient(new HttpClientHandler());
            }

            var request = new HttpRequestMessage(HttpMethod.Get, GraphUrl);
            request.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
            var response = await client.SendAsync(request);
            User user = null;
            if (response.IsSuccessStatusCode)
            {
                user = JsonConvert.DeserializeObject<User>(await response.Content.ReadAsStringAsync());
            }

            return user;
        }

        /// <summary>
        /// Every failure path, whether a non-success status or an exception, sets ManagerMail to
        /// empty and shows the same English and Arabic warning.
        /// </summary>
        private async Task GetUserManagerAsync(string token)
        {
            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    client = new HttpClient(new HttpClientHandler());
                }
                else
                {
                    client = new HttpClient(new HttpClientHandler());
                }
                var request = new HttpRequestMessage(HttpMethod.Get, ManagerGraphUrl);
                request.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    // A successful response with an empty body yields a null Manager, so
                    // ManagerMail becomes null rather than empty.
                    UserSettings.ManagerMail = JsonConvert.DeserializeObject<Manager>(await response.Content.ReadAsStringAsync())?.Mail;
                }
                else
                {
                    UserSettings.ManagerMail = string.Empty;
                    await Application.Current.MainPage.DisplayAlert("Warning", "Your manager account not found, please contact to system administrator!" + Environment.NewLine + "لم يتم العثور على حساب المدير الخاص بك ، يرجى الاتصال بمسؤول النظام!", "Ok");
                }
            }
            catch (Exception ex)
            {
                UserSettings.ManagerMail = string.Empty;
                await Application.Current.MainPage.DisplayAlert("Warning", "Your manager account not found, please contact to system administrator!" + Environment.NewLine + "لم يتم العثور على حساب المدير الخاص بك ، يرجى الاتصال بمسؤول النظام!", "Ok");
            }
        }

        /// <summary>
        /// Sets IsPushNotifAllowed from the group member list; any error or non-success status
        /// leaves it false.
        /// </summary>
        private async Task IsUserPushMember(string token)
        {
            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    client = new HttpClient(new HttpClientHandler());
                }
                else
                {
                    client = new HttpClient(new HttpClientHandler());
                }
                var request = new HttpRequestMessage(HttpMethod.Get, PushAdminUrl);
                request.Headers.Authorization = new AuthenticationHeaderValue("bearer", token);
                var response = await client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    var pushGroupMembers = await response.Content.ReadAsStringAsync();
                    UserSettings.IsPushNotifAllowed = !string.IsNullOrEmpty(pushGroupMembers) && pushGroupMembers.ToLower().Contains(App.Employee?.Mail.ToLower());
                }
                else
                {
                    UserSettings.IsPushNotifAllowed = false;
                }
            }
            catch (Exception)
            {
                UserSettings.IsPushNotifAllowed = false;
            }
        }
    }
}

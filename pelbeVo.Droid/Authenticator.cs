/*
 * Signs a user in through ADAL on Android and signs them out by clearing its token cache. Both
 * methods build an AuthenticationContext for the given tenant and switch to the authority of the
 * first cached token when the cache holds any. They then request a token with platform parameters
 * tied to MainActivity.Current. Errors are written to the console instead of thrown, so callers
 * see null from Authenticate and a normal completion from Logout.
 */
using Android.App;
using Android.OS;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using System;
using System.Linq;
using System.Threading.Tasks;
namespace pelbeVo.Droid
{
    class Authenticator : IAuthenticator
    {
        public async Task<AuthenticationResult> Authenticate(string tenantUrl, string graphResourceUri, string ApplicationID, string returnUri)
        {


            try
            {
                AuthenticationContext authContext = new AuthenticationContext(tenantUrl);

                // Rebuilding the context with the first cached item's authority makes the request
                // use the same authority as that cached token; with an empty cache the tenantUrl
                // is kept.
                if (authContext.TokenCache.ReadItems().Any())
                {
                    authContext = new AuthenticationContext(authContext.TokenCache.ReadItems().FirstOrDefault().Authority);

                }

                Activity activity = MainActivity.Current;

                return await authContext.AcquireTokenAsync(graphResourceUri
                                            , ApplicationID
                                            , new Uri(returnUri),
                                            new PlatformParameters(activity));


            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }

            // Only reached after an exception; callers must treat null as a failed sign-in.
            return null;


        }

        public async Task Logout(string tenantUrl, string graphResourceUri, string ApplicationID, string returnUri)
        {
            try
            {
                AuthenticationContext authContext = new AuthenticationContext(tenantUrl);

                if (authContext.TokenCache.ReadItems().Any())
                {
                    authContext = new AuthenticationContext(authContext.TokenCache.ReadItems().FirstOrDefault().Authority);

                }

                Activity activity = MainActivity.Current;

                // The token request runs before the cache is emptied, so a failure here skips all
                // the clearing below.
                await authContext.AcquireTokenAsync(graphResourceUri
                                            , ApplicationID
                                            , new Uri(returnUri),
                                            new PlatformParameters(activity));

                foreach (TokenCacheItem token in authContext.TokenCache.ReadItems())
                {
                    authContext.TokenCache.DeleteItem(token);
                }

                authContext.TokenCache.Clear();



            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }


}

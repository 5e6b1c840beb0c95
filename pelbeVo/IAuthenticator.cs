/*
 * Declares the sign-in hook that each platform implements: Authenticate returns an authentication
 * result for a tenant, resource, application and return URI, and Logout takes the same four
 * values.
 */
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using System.Threading.Tasks;

namespace pelbeVo
{
    public interface IAuthenticator
    {
        Task<AuthenticationResult> Authenticate(string tenantUrl, string graphResourceUri, string ApplicationID, string returnUri);
        Task Logout(string tenantUrl, string graphResourceUri, string ApplicationID, string returnUri);
    }
}

// Stand-in for Microsoft.IdentityModel.Clients.ActiveDirectory (the sign-in service can't be had): signs in the account this machine names.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;

namespace Microsoft.IdentityModel.Clients.ActiveDirectory
{
    public class AuthenticationContext
    {
        readonly string _authority;

        public AuthenticationContext(string authority)
        {
            _authority = authority;
        }

        public TokenCache TokenCache => TokenCache.DefaultShared;

        // The user signs in as the account that the machine setting PELBEVO_ACCOUNT names; its token is that account's mail.
        public Task<AuthenticationResult> AcquireTokenAsync(string resource, string clientId, Uri redirectUri, PlatformParameters parameters)
        {
            // Resource, client id and redirect URI are ignored and no authority is contacted,
            // unlike ADAL, which acquires the token from the authority.
            var account = Environment.GetEnvironmentVariable("PELBEVO_ACCOUNT");
            if (string.IsNullOrEmpty(account))
                return Task.FromException<AuthenticationResult>(new OperationCanceledException("No account signed in (PELBEVO_ACCOUNT is not set)."));
            TokenCache.Add(new TokenCacheItem(_authority));
            return Task.FromResult(new AuthenticationResult(account));
        }
    }

    public class TokenCache
    {
        readonly List<TokenCacheItem> _items = new List<TokenCacheItem>();

        internal static TokenCache DefaultShared { get; } = new TokenCache();

        public IEnumerable<TokenCacheItem> ReadItems()
        {
            lock (_items)
                return _items.ToArray();
        }

        public void DeleteItem(TokenCacheItem item)
        {
            lock (_items)
                _items.Remove(item);
        }

        public void Clear()
        {
            lock (_items)
                _items.Clear();
        }

        internal void Add(TokenCacheItem item)
        {
            lock (_items)
            {
                _items.RemoveAll(i => i.Authority == item.Authority);
                _items.Add(item);
            }
        }
    }

    public class TokenCacheItem
    {
        internal TokenCacheItem(string authority)
        {
            Authority = authority;
        }

        public string Authority { get; }
    }

    public class AuthenticationResult
    {
        internal AuthenticationResult(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; }
    }

    public class PlatformParameters
    {
        /// <summary>
        /// The activity is dropped here, while ADAL hosts its sign-in prompt on it.
        /// </summary>
        public PlatformParameters(Activity callerActivity)
        {
        }
    }
}

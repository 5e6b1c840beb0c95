/*
 * Supplies the HttpClientHandler that shared code asks for, as an AndroidClientHandler subclass.
 * Its SSL socket factory override returns the base handler's result. Its hostname verifier passes
 * every check to the platform's default verifier, so TLS setup and hostname checks stay those of
 * the base handler and Android.
 */
using Javax.Net.Ssl;
using System.Net.Http;
using Xamarin.Android.Net;

namespace pelbeVo.Droid
{
    public class HTTPClientHandlerCreationService_Android : IHTTPClientHandlerCreationService
    {
        public HttpClientHandler GetInsecureHandler()
        {
            return new IgnoreSSLClientHandler();
        }
    }
    class IgnoreSSLClientHandler : AndroidClientHandler
    {
        protected override SSLSocketFactory ConfigureCustomSSLSocketFactory(HttpsURLConnection connection)
        {

            return base.ConfigureCustomSSLSocketFactory(connection);
        }

        protected override IHostnameVerifier GetSSLHostnameVerifier(HttpsURLConnection connection)
        {
            return new IgnoreSSLHostnameVerifier();
        }
    }
    class IgnoreSSLHostnameVerifier : Java.Lang.Object, IHostnameVerifier
    {

        public bool Verify(string hostname, ISSLSession session)
        {
            return HttpsURLConnection.DefaultHostnameVerifier.Verify(hostname, session);
        }
    }
}

// Stand-in for Mono.Android (the Android OS is the host): Java.*, Javax.Net.Ssl and Xamarin.Android.Net members.
using System.IO;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Javax.Net.Ssl;

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }

        // Like Java's setReadable(readable): sets the owner's read permission.
        public bool SetReadable(bool readable)
        {
            var mode = System.IO.File.GetUnixFileMode(Path);
            System.IO.File.SetUnixFileMode(Path, readable ? mode | UnixFileMode.UserRead : mode & ~UnixFileMode.UserRead);
            return true;
        }

        public override string ToString() => Path;
    }
}

namespace Javax.Net.Ssl
{
    public abstract class SSLSocketFactory : Java.Lang.Object
    {
    }

    public class HttpsURLConnection : Java.Lang.Object
    {
        // The platform's verifier: the host must be one that the session's certificate names.
        public static IHostnameVerifier DefaultHostnameVerifier { get; } = new CertificateHostnameVerifier();

        class CertificateHostnameVerifier : Java.Lang.Object, IHostnameVerifier
        {
            public bool Verify(string hostname, ISSLSession session) => (session as SSLSession)?.Certificate.MatchesHostname(hostname) == true;
        }
    }

    public interface ISSLSession
    {
    }

    // The session a verifier is asked about: the server's certificate.
    class SSLSession : ISSLSession
    {
        public X509Certificate2 Certificate;
    }

    public interface IHostnameVerifier
    {
        bool Verify(string hostname, ISSLSession session);
    }
}

namespace Xamarin.Android.Net
{
    public class AndroidClientHandler : HttpClientHandler
    {
        // Certificates must be trusted; a subclass's verifier decides which host names match.
        public AndroidClientHandler()
        {
            ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                (errors & ~SslPolicyErrors.RemoteCertificateNameMismatch) == 0
                && (!errors.HasFlag(SslPolicyErrors.RemoteCertificateNameMismatch)
                    || GetSSLHostnameVerifier(null)?.Verify(request.RequestUri.Host, new SSLSession { Certificate = certificate }) == true);
        }

        protected virtual SSLSocketFactory ConfigureCustomSSLSocketFactory(HttpsURLConnection connection) => null;

        protected virtual IHostnameVerifier GetSSLHostnameVerifier(HttpsURLConnection connection) => null;
    }
}

// Stand-in for Mono.Android (the Android OS is the host): Java.*, Javax.Net.Ssl and Xamarin.Android.Net members.
using System.IO;
using System.Net.Http;
using System.Net.Security;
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
    }

    public interface ISSLSession
    {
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
        // A subclass's socket factory decides which certificates are trusted, its verifier which host names match.
        public AndroidClientHandler()
        {
            ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                ((errors & ~SslPolicyErrors.RemoteCertificateNameMismatch) == 0
                    || (ConfigureCustomSSLSocketFactory(null) as global::Android.Net.SSLCertificateSocketFactory)?.Insecure == true)
                && (!errors.HasFlag(SslPolicyErrors.RemoteCertificateNameMismatch)
                    || GetSSLHostnameVerifier(null)?.Verify(request.RequestUri.Host, null) == true);
        }

        protected virtual SSLSocketFactory ConfigureCustomSSLSocketFactory(HttpsURLConnection connection) => null;

        protected virtual IHostnameVerifier GetSSLHostnameVerifier(HttpsURLConnection connection) => null;
    }
}

// Stand-in for Mono.Android (the Android OS is the host): secure settings, toasts, cookies, uris, resource ids.
using System;
using System.IO;
using System.Security.Cryptography;
using Android.Content;

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            // Each setting is a file in the app's data folder; the device id is made once, on first read.
            public static string GetString(ContentResolver resolver, string name)
            {
                var path = Path.Combine(Android.App.Application.DataDir, "settings_secure_" + name);
                if (name == AndroidId && !File.Exists(path))
                    File.WriteAllText(path, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant());
                return File.Exists(path) ? File.ReadAllText(path) : null;
            }
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short,
        Long
    }

    public class Toast
    {
        readonly string _text;

        Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Console.WriteLine("Toast: " + _text);
    }
}

namespace Android.Webkit
{
    public class CookieManager
    {
        public static CookieManager Instance { get; } = new CookieManager();

        // No web view keeps cookies on this host, so there are none to remove.
        public void RemoveAllCookie()
        {
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string _text;

        Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => _text;
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // No resources are merged on this host, so the generated ids keep their values.
        public static void UpdateIdValues()
        {
        }
    }
}

/*
 * Returns the device's Android ID from secure settings as the app's unique identifier string.
 */
using Android.App;
using Android.Provider;

namespace pelbeVo.Droid
{
    public class GenerateID : IGenerateUniqueID
    {
        public string GetIdentifier()
        {
            return Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
        }
    }
}

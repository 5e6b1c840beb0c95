/*
 * Returns the application resource stored under a key as T, or default(T) if there is no
 * application, no key or no match.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public static class ResourceHelper
    {
        public static T FindResource<T>(string resourceKey)
        {
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(resourceKey, out var value))
            {
                if (value is T returnValue)
                    return returnValue;

                // Its implicit conversion gives the value for the current platform.
                if (value is OnPlatform<T> platformValue)
                    return platformValue;
            }

            return default;
        }
    }
}

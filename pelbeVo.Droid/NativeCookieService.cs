/*
 * Clears every cookie held by the Android WebView cookie manager.
 */
using Android.Webkit;
using pelbeVo.Droid;

namespace pelbeVo.Droid
{

    class NativeCookieService : INativeCookieService
    {
        public void ClearCookies()
        {

            CookieManager.Instance.RemoveAllCookie();
        }
    }

}

/*
 * Declares a single platform hook, ClearCookies, which takes no arguments and returns nothing.
 */
namespace pelbeVo
{
    public interface INativeCookieService
    {
        void ClearCookies();
    }
}

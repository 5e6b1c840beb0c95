/*
 * Awaits HrManger.DefaultManager.GetMyWaitingCountAsync, then sets the launcher icon badge to
 * UserSettings.RequestCount; a failure in either step is swallowed silently.
 */
using pelbeVo.Droid;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using XamarinShortcutBadger;

namespace pelbeVo.Droid
{
    class UpdateBadgeCount : IUpdateNotificationBadgeIcon
    {
        public async Task UpdateNotificationBadgeCount()
        {
            try
            {

                await HrManger.DefaultManager.GetMyWaitingCountAsync();
                ShortcutBadger.ApplyCount(MainActivity.Current.ApplicationContext, UserSettings.RequestCount);

            }
            catch
            {
            }
        }

    }
}

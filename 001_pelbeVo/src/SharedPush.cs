using Com.OneSignal;

namespace pelbeVo
{
    /// <summary>
    /// Push notifications through OneSignal.
    /// </summary>
    public static class SharedPush
    {
        const string AppId = "YOUR_ONESIGNAL_APP_ID";

        public static void Initialize()
        {
            OneSignal.Current.StartInit(AppId).EndInit();
        }
    }
}

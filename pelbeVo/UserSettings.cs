/*
 * Reads and writes the app's stored values through the settings plugin, each under a key equal to
 * the property's own name. A key that has never been written reads as a default: an empty string
 * for the texts, 0 for RequestCount and false for the flags. Every get and set goes to
 * CrossSettings.Current, so values outlive the app's run and nothing is cached here.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace pelbeVo
{
    /// <summary>
    /// The signed-in user's data and the app's choices, kept in the device's settings store.
    /// </summary>
    public static class UserSettings
    {
        /// <summary>
        /// CrossSettings.Current is fetched on each use rather than held in a field.
        /// </summary>
        static ISettings AppSettings => CrossSettings.Current;

        public static string AccessToken
        {
            // The key comes from nameof. Renaming a property therefore changes its key, and a
            // value stored under the old name is no longer read.
            get => AppSettings.GetValueOrDefault(nameof(AccessToken), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(AccessToken), value);
        }

        public static string Mail
        {
            get => AppSettings.GetValueOrDefault(nameof(Mail), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(Mail), value);
        }

        public static string ManagerMail
        {
            get => AppSettings.GetValueOrDefault(nameof(ManagerMail), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(ManagerMail), value);
        }

        public static string Site
        {
            get => AppSettings.GetValueOrDefault(nameof(Site), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(Site), value);
        }

        /// <summary>
        /// RequestCount is only stored here; nothing in this class changes it by itself.
        /// </summary>
        public static int RequestCount
        {
            get => AppSettings.GetValueOrDefault(nameof(RequestCount), 0);
            set => AppSettings.AddOrUpdateValue(nameof(RequestCount), value);
        }

        public static bool IsPushNotifAllowed
        {
            get => AppSettings.GetValueOrDefault(nameof(IsPushNotifAllowed), false);
            set => AppSettings.AddOrUpdateValue(nameof(IsPushNotifAllowed), value);
        }

        public static bool DarkTheme
        {
            get => AppSettings.GetValueOrDefault(nameof(DarkTheme), false);
            set => AppSettings.AddOrUpdateValue(nameof(DarkTheme), value);
        }

        public static bool AutomaticTheme
        {
            get => AppSettings.GetValueOrDefault(nameof(AutomaticTheme), false);
            set => AppSettings.AddOrUpdateValue(nameof(AutomaticTheme), value);
        }

        public static void ClearAllData()
        {
            // Clear removes every stored key, so afterwards each property reads its default again.
            // For example, Site becomes an empty string and RequestCount becomes 0.
            AppSettings.Clear();
        }
    }
}

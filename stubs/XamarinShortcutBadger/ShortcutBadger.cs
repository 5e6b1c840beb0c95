// Stand-in for XamarinShortcutBadger (a launcher feature of the device): keeps the app icon's badge count.
using System;
using Android.Content;

namespace XamarinShortcutBadger
{
    public static class ShortcutBadger
    {
        public static int Count { get; private set; }

        public static void ApplyCount(Context context, int badgeCount)
        {
            Count = badgeCount;
            Console.WriteLine("Badge: " + badgeCount);
        }
    }
}

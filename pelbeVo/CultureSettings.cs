using System;
using System.Globalization;
using UXDivers.Grial;

namespace pelbeVo
{
    /// <summary>
    /// The app's language (one of the cultures given to Initialize) and the layout direction it
    /// implies.
    /// </summary>
    public static class CultureSettings
    {
        public static event Action<CultureInfo> CultureChanged;

        public static string[] Cultures { get; private set; }

        /// <summary>
        /// Starts in the device's language when it is one of the given cultures, else in the first.
        /// </summary>
        public static void Initialize(string[] cultures)
        {
            Cultures = cultures;
            var deviceLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            CultureService.CurrentCulture = new CultureInfo(Array.IndexOf(cultures, deviceLanguage) >= 0 ? deviceLanguage : cultures[0]);
        }

        public static class CultureService
        {
            /// <summary>
            /// The UI culture only: texts follow it, number and date formats stay as they are.
            /// </summary>
            public static CultureInfo CurrentCulture
            {
                get => CultureInfo.CurrentUICulture;
                set
                {
                    CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture = value;
                    Translator.Current.Refresh();
                    CultureChanged?.Invoke(value);
                }
            }
        }

        public static class LayoutDirectionService
        {
            public static LayoutDirection LayoutDirection => ReadCultureLayoutDirection(CultureService.CurrentCulture);

            public static LayoutDirection ReadCultureLayoutDirection(CultureInfo culture)
            {
                return culture.TextInfo.IsRightToLeft ? LayoutDirection.RightToLeft : LayoutDirection.LeftToRight;
            }
        }
    }
}

using pelbeVo.Resx;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Shared across the app and reset to false each time App is constructed.
        /// </summary>
        public static bool IsAnimationFinished;
        public static User Employee;
        // The Checkbox style's template, built by CreateCheckTemplateContent.
        internal static readonly ControlTemplate CheckTemplate = new ControlTemplate(CreateCheckTemplateContent);

        public App()
        {
            InitializeComponent();
            IsAnimationFinished = false;
            Resources["DefaultStringResources"] = new AppResources();
            SamplesCatalog.Initialize();

            // MainPage is assigned before RtlSwapHelper.Initialize, which receives it.
            MainPage = GetMainPage();

            CultureSettings.Initialize(new string[] { "en", "ar" });

            RtlSwapHelper.Initialize(MainPage);
        }

        protected override void OnStart()
        {
            // Theme choice runs at start only, so an automatic theme stays as picked until
            // SetThemeMode is called again.
            SharedPush.Initialize();
            SetThemeMode();
        }

        public static Page GetMainPage()
        {
            return new RootFlyoutPage();
        }

        public void SetThemeMode()
        {
            // Only the last Light or Dark dictionary found is removed, so at most one theme leaves
            // the merged list on each call, before the new one is added.
            var themes = Application.Current.Resources.MergedDictionaries;
            if (themes != null)
            {
                ResourceDictionary theme = null;
                foreach (var item in themes)
                {
                    if (item is LightTheme || item is DarkTheme)
                    {
                        theme = item;
                    }
                }

                if (theme != null)
                {
                    themes.Remove(theme);
                }
            }

            // Automatic mode ignores the DarkTheme setting and picks by local hour: 7 through 18
            // gives light, so 6:59 and 19:00 both give dark.
            bool automaticTheme = UserSettings.AutomaticTheme;
            if (!automaticTheme)
            {
                if (UserSettings.DarkTheme)
                {
                    Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
                }
                else
                {
                    Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                }
                // Update the color of all the samples. We need to do it after
                // the theme is set.
                SamplesCatalog.InitializeData();

                return; //no need to calculate day/night
            }

            // check day-time to choose the light or dark theme
            if (DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 19)
            {
                Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
            }
            else //night-time
            {
                Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
            }

            // Update the color of all the samples. We need to do it after
            // the theme is set.
            SamplesCatalog.InitializeData();
        }
    }
}

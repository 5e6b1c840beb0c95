// Issue 4: theme, language and layout direction, and the exit prompt.
using System.Linq;
using AndroidHost;
using UXDivers.Grial;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    public class MenuTests
    {
        [Fact]
        public void DarkThemeSettingMergesTheDarkTheme()
        {
            UserSettings.AutomaticTheme = false;
            UserSettings.DarkTheme = true;
            try
            {
                TestApp.Start();
                var themes = Host.Invoke(() => Application.Current.Resources.MergedDictionaries.ToList());
                Assert.Contains(themes, theme => theme is DarkTheme);
                Assert.DoesNotContain(themes, theme => theme is LightTheme);
            }
            finally
            {
                UserSettings.DarkTheme = false;
            }
        }

        [Fact]
        public void SwapChangesLanguageAndDirectionAndBack()
        {
            TestApp.Start();
            TestApp.OpenMenu("SampleListHome");
            void Swap() => Host.Invoke(() => ((IMenuItemController)SamplesListPage._SwapToolbarItem).Activate());
            Assert.Equal("Home", Translator.Current["SampleListHome"]);

            Swap();
            Assert.Equal("الرئيسية", Host.Invoke(() => Translator.Current["SampleListHome"]));
            Assert.Equal(FlowDirection.RightToLeft, Host.Invoke(() => Application.Current.MainPage.FlowDirection));
            Assert.Contains(Host.Invoke(() => Application.Current.Resources.MergedDictionaries.ToList()), theme => theme is RTLTheme);
            Assert.Equal("RTL_icon.png", ((FileImageSource)SamplesListPage._SwapToolbarItem.IconImageSource).File);

            Swap();
            Assert.Equal("Home", Host.Invoke(() => Translator.Current["SampleListHome"]));
            Assert.Equal(FlowDirection.LeftToRight, Host.Invoke(() => Application.Current.MainPage.FlowDirection));
            Assert.Contains(Host.Invoke(() => Application.Current.Resources.MergedDictionaries.ToList()), theme => theme is LTRTheme);
        }

        [Fact]
        public void ExitPromptClosesTheAppOnYesOnly()
        {
            TestApp.Start();
            TestApp.OpenMenu("SampleListHome");
            int? exitCode = null;
            var exit = Android.OS.Process.Exit;
            Android.OS.Process.Exit = code => exitCode = code;
            try
            {
                Host.Answer("No");
                Host.Back();
                Assert.True(Host.WaitFor(() => Host.Alerts.Count == 1 && Host.Alerts[0].Answer == "No"));
                Assert.Null(exitCode);

                Host.Answer("Yes");
                Host.Back();
                Assert.True(Host.WaitFor(() => exitCode == 0));
            }
            finally
            {
                Android.OS.Process.Exit = exit;
            }
        }
    }
}

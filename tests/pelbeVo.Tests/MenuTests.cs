// Issues 3 and 4: every page loads from the menu or the catalog; theme, language and layout
// direction, and the exit prompt.
using System;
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
        public void MenuAndCatalogOpenEveryPageAUserOpens()
        {
            TestApp.SignIn("karim.fathy@company.example");
            var listed = Host.Invoke(() =>
            {
                var menu = (MainMenuViewModel)((FlyoutPage)Application.Current.MainPage).Flyout.BindingContext;
                var samples = SamplesCatalog.Categories.Concat(SamplesCatalog.Flows.Values).SelectMany(category => category.Samples);
                return menu.MainMenuEntries.Select(entry => entry.CreatePage()).Concat(samples.Select(sample => sample.CreatePage()))
                    .SelectMany(page => page is NavigationPage navigation ? new[] { page, navigation.RootPage } : new[] { page })
                    .Select(page => page.GetType()).Where(type => type != typeof(SamplesListPage)).ToList();
            });
            // Pages opened from another page take what they show as an argument (the product's view
            // too, from the product lists, and the request pages that also have an empty form's
            // constructor); walkthrough steps are parts of their walkthrough.
            var opened = typeof(App).Assembly.GetTypes().Where(type => typeof(Page).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null
                && !typeof(WalkthroughBaseStepItemTemplate).IsAssignableFrom(type)
                && !new[] { typeof(WalkthroughBasePage), typeof(RootFlyoutPage), typeof(ProductItemViewPage), typeof(EditOvertimeRequestPage),
                    typeof(UpdateChangingShiftRequestPage), typeof(UpdateMissionRequestPage), typeof(UpdatePenaltiesRequestPage) }.Contains(type));
            Assert.Empty(opened.Except(listed));
            Assert.Equal(listed.Count, listed.Distinct().Count());

            Assert.IsType<ProfilePage>(TestApp.OpenMenu("PageTitleProfile"));
            var hr = (SampleListViewModelBase)TestApp.OpenMenu("StringHRM").BindingContext;
            Host.Invoke(() => hr.SampleSelected(hr.Samples.First()));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is VacationRequestPage));
        }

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
            Assert.Equal("Home", Host.Invoke(() => Translator.Current["SampleListHome"]));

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

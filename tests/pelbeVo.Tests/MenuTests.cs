// Every page loads from the menu or the catalog; theme, language and layout
// direction, and the exit prompt.
using System;
using System.Linq;
using AndroidHost;
using UXDivers.Grial;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Checks app-wide behaviour through Host, each fact starting the app itself via TestApp. The
    /// first fact builds, on the UI side, every page reachable from the flyout menu and the samples
    /// catalog, and compares their types with the page types in the app assembly that have a
    /// parameterless constructor. The theme fact sets user settings before start and the exit fact
    /// swaps the Android exit hook, each putting its value back in a finally block. The swap fact
    /// follows the language and flow direction through the home list, a category list and the
    /// flyout's first row.
    /// </summary>
    public class MenuTests
    {
        [Fact]
        public void MenuAndCatalogOpenEveryPageAUserOpens()
        {
            TestApp.SignIn("karim.fathy@company.example");
            var listed = Host.Invoke(() =>
            {
                // The flyout's binding context holds the main menu's entries, and each entry and
                // catalog sample creates its page directly, without navigating.
                var menu = (MainMenuViewModel)((FlyoutPage)Application.Current.MainPage).Flyout.BindingContext;
                var samples = SamplesCatalog.Categories.Concat(SamplesCatalog.Flows.Values).SelectMany(category => category.Samples);
                // A NavigationPage counts together with its root page, so a wrapped page is
                // matched by its own type, and SamplesListPage is left out of the comparison.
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
            // Except ignores extra listed types, so this fails only when a constructible page type
            // is reached from neither the menu nor the catalog.
            Assert.Empty(opened.Except(listed));
            // No page type may be reached twice: the list's count must equal its distinct count,
            // so two entries creating the same page type fail.
            Assert.Equal(listed.Count, listed.Distinct().Count());

            Assert.IsType<ProfilePage>(TestApp.OpenMenu("PageTitleProfile"));
            var hr = (SampleListViewModelBase)TestApp.OpenMenu("StringHRM").BindingContext;
            // Selecting the first HR entry must lead to the vacation request page.
            Host.Invoke(() => hr.SampleSelected(hr.Samples.First()));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is VacationRequestPage));
        }

        [Fact]
        public void DarkThemeSettingMergesTheDarkTheme()
        {
            // AutomaticTheme is turned off first, so the DarkTheme setting alone decides which
            // theme Start merges into the resources.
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
        public void SwapRebuildsTheListsShowingInTheOtherLanguageAndDirectionAndBack()
        {
            TestApp.Start();
            var home = TestApp.OpenMenu("SampleListHome");
            var flyout = (FlyoutPage)Application.Current.MainPage;
            // The flyout's first menu row is fetched once and read again after each swap, so its
            // label shows whether the swap reached the flyout.
            var menuRow = Host.Invoke(() => ((ViewCell)flyout.Flyout.FindByName<ListView>("sampleListView").TemplatedItems[0]).View);
            string Icon(Page page) => Host.Invoke(() => ((FileImageSource)page.ToolbarItems.Single().IconImageSource).File);
            string Title(Page page) => Host.Invoke(() => ((SampleListViewModelBase)page.BindingContext).Title);
            // Row reads the last label found in that row's view tree.
            string Row() => Host.Invoke(() => SamplesKitTests.All(menuRow).OfType<Label>().Last().Text);
            Page Await(Page before)
            {
                // Each wait needs a SamplesListPage other than the one before, since a swap
                // replaces the list page instead of updating it in place.
                Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage && Host.CurrentPage != before));
                return Host.CurrentPage;
            }
            Page Swap(Page list)
            {
                // The list page's single toolbar item is the language swap, and activating it runs
                // its command.
                Host.Invoke(() => ((IMenuItemController)list.ToolbarItems.Single()).Activate());
                return Await(list);
            }
            Page OpenQuickLinks(Page list)
            {
                Host.Invoke(() => ((SampleListViewModelBase)list.BindingContext).SampleSelected(((SampleListViewModelBase)list.BindingContext).Samples[0]));
                return Await(list);
            }

            // A category list opened from home and closed, then the swap on home.
            OpenQuickLinks(home);
            // A category list is opened and popped before the swap, so the swap on home runs after
            // another list has come and gone.
            Host.Run(() => home.Navigation.PopAsync());
            home = Swap(home);
            // After the swap, home shows the RTL icon, and both its title and the flyout row read
            // in the other language.
            Assert.Equal(("RTL_icon.png", "الرئيسية", "الرئيسية"), (Icon(home), Title(home), Row()));
            Assert.Equal(FlowDirection.RightToLeft, Host.Invoke(() => flyout.FlowDirection));
            // Along with the flyout's flow direction, the RTL theme is merged into the application
            // resources.
            Assert.Contains(Host.Invoke(() => Application.Current.Resources.MergedDictionaries.ToList()), theme => theme is RTLTheme);

            // A category list opened now reads the new language; swapped there, it and home read English again.
            var quickLinks = OpenQuickLinks(home);
            Assert.Equal("روابط سريعة", Title(quickLinks));
            quickLinks = Swap(quickLinks);
            // Swapping on the category list also rebuilds the page beneath it: the stack's first
            // page, home, reads English again, and so does the flyout row.
            Assert.Equal(("LTR_icon.png", "Quick Links", "Home", "Home"), (Icon(quickLinks), Title(quickLinks), Title(quickLinks.Navigation.NavigationStack[0]), Row()));
            Assert.Equal(FlowDirection.LeftToRight, Host.Invoke(() => flyout.FlowDirection));
        }

        [Fact]
        public void ExitPromptClosesTheAppOnYesOnly()
        {
            TestApp.Start();
            TestApp.OpenMenu("SampleListHome");
            int? exitCode = null;
            // The real exit hook is kept so the finally block can put it back, and the replacement
            // only records the code, so answering Yes does not end the run.
            var exit = Android.OS.Process.Exit;
            Android.OS.Process.Exit = code => exitCode = code;
            try
            {
                // The answer is set before Back, and the recorded alert confirms the prompt was
                // answered No.
                Host.Answer("No");
                Host.Back();
                Assert.True(Host.WaitFor(() => Host.Alerts.Count == 1 && Host.Alerts[0].Answer == "No"));
                // With No, the exit hook is never called.
                Assert.Null(exitCode);

                Host.Answer("Yes");
                Host.Back();
                // With Yes, the hook receives exit code 0.
                Assert.True(Host.WaitFor(() => exitCode == 0));
            }
            finally
            {
                Android.OS.Process.Exit = exit;
            }
        }
    }
}

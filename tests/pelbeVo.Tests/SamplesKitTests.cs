// The UI kit samples opened from the catalog: walkthroughs, dialogs, about and the login mocks.
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Tests that open UI kit samples through the catalog and drive them by sending taps, clicks
    /// and commands to views found in the logical tree. Each test calls TestApp.Start first, so it
    /// begins from the login page with no popups left on the stack.
    /// </summary>
    public class SamplesKitTests
    {
        /// <summary>
        /// Yields the element and then all its logical descendants depth-first, parent before
        /// children. For a page whose content holds a label and then a button, it yields the page,
        /// the content, the label and the button, so the First and Last queries below follow that
        /// order.
        /// </summary>
        internal static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));

        // Taps the page's last tappable view: the close icon of the login mocks, the about page's privacy policy link.
        static void TapLast(Page page)
        {
            // Last throws when no view on the page has a gesture recognizer, which fails the test.
            // Only the first recognizer is cast, so that view's first recognizer must be a
            // TapGestureRecognizer.
            var view = All(page).OfType<View>().Last(v => v.GestureRecognizers.Count > 0);
            ((TapGestureRecognizer)view.GestureRecognizers[0]).SendTapped(view);
        }

        /// <summary>
        /// Shows the category's sample list as the root page and returns its view model once that
        /// model carries the category's title.
        /// </summary>
        static SampleListViewModelBase OpenCategory(string nameKey)
        {
            // An unknown key gives -1, and indexing Categories with it in the wait below then
            // throws, so the key must match a category exactly.
            var id = SamplesCatalog.Categories.FindIndex(c => c.NameKey == nameKey);
            Host.Invoke(() => MainMenuPage._OpenPageAsRoot(new NavigationPage(new SamplesListPage(id))));
            // The wait checks the title as well as the type, so a list page of another category
            // that is still current does not satisfy it.
            Assert.True(Host.WaitFor(() => Host.CurrentPage.BindingContext is SampleListViewModelBase list && list.Title == SamplesCatalog.Categories[id].Name));
            return (SampleListViewModelBase)Host.CurrentPage.BindingContext;
        }

        [Fact]
        public void WalkthroughsAdvanceStepByStepAndClose()
        {
            TestApp.Start();
            var catalog = OpenCategory("SampleListWalkthroughs");
            // The first seven samples are walkthroughs whose step pages sit in a
            // WalkthroughBasePage. The eighth, at index 7, is the welcome page, which is handled
            // after the loop.
            foreach (var sample in catalog.Samples.Take(7))
            {
                Host.Invoke(() => catalog.SampleSelected(sample));
                // The current page is one step, and its parent is the container that holds every
                // step.
                Assert.True(Host.WaitFor(() => Host.CurrentPage.Parent is WalkthroughBasePage));
                var walkthrough = (WalkthroughBasePage)Host.CurrentPage.Parent;
                // Each step must be current in turn, and its first button's command moves on to
                // the next step. The command on the last step closes the walkthrough, and the wait
                // after this loop checks that by the list page becoming current again.
                foreach (var step in walkthrough.Children)
                {
                    Assert.Same(step, Host.CurrentPage);
                    Host.Invoke(() => All(step).OfType<Button>().First().Command.Execute(null));
                }
                Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage));
            }

            // The welcome page's walkthrough closes back to it; Skip closes the welcome page.
            Host.Invoke(() => catalog.SampleSelected(catalog.Samples[7]));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is WelcomePage));
            // The welcome page's first button opens the walkthrough, whose current step sits in a
            // WalkthroughImagePage.
            Host.Invoke(() => ((IButtonController)All(Host.CurrentPage).OfType<Button>().First()).SendClicked());
            Assert.True(Host.WaitFor(() => Host.CurrentPage.Parent is WalkthroughImagePage));
            // Unlike the loop above, which uses the first button, this closes the walkthrough
            // through the step's last button.
            Host.Invoke(() => All(Host.CurrentPage).OfType<Button>().Last().Command.Execute(null));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is WelcomePage));
            // Here the last button of the welcome page gets the click, and the samples list should
            // become current.
            Host.Invoke(() => ((IButtonController)All(Host.CurrentPage).OfType<Button>().Last()).SendClicked());
            Assert.True(Host.WaitFor(() => Host.CurrentPage is SamplesListPage));
        }

        [Fact]
        public void DialogsOpenAsPopupsAndTheirButtonCloses()
        {
            TestApp.Start();
            var catalog = OpenCategory("SampleListDialogs");
            foreach (var sample in catalog.Samples)
            {
                Host.Invoke(() => catalog.SampleSelected(sample));
                // Exactly one popup is expected. A popup left over from the previous sample would
                // make the count 2, so every iteration must empty the stack before the next one
                // starts.
                Assert.True(Host.WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 1));
                var popup = PopupNavigation.Instance.PopupStack[0];
                // Every label shows text, the action sheet's rows too.
                var rows = All(popup).OfType<ListView>().SelectMany(l => ((ITemplatedItemsView<Cell>)l).TemplatedItems.SelectMany(All));
                var labels = Host.Invoke(() => All(popup).Concat(rows).OfType<Label>().ToList());
                Assert.DoesNotContain(labels, l => string.IsNullOrEmpty(l.Text));
                if (popup is CustomActionSheet)
                {
                    // Its title, and the icon and label of each of its three actions.
                    Assert.Equal(7, labels.Count);
                    // It has no button.
                    Host.Run(() => PopupNavigation.Instance.PopAsync());
                    // This skips the Single button lookup below, which would throw for a popup
                    // with no button, and it also skips the wait for an empty stack.
                    continue;
                }
                // Single requires exactly one button in every other dialog. Its click must empty
                // the popup stack, because the next sample's wait for a count of 1 depends on
                // that.
                Host.Invoke(() => ((IButtonController)All(popup).OfType<Button>().Single()).SendClicked());
                Assert.True(Host.WaitFor(() => PopupNavigation.Instance.PopupStack.Count == 0));
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndItsPrivacyPolicyTapOpensThePolicy()
        {
            TestApp.Start();
            // The about page is opened directly as the root page, not through a catalog list.
            Host.Invoke(() => MainMenuPage._OpenPageAsRoot(new NavigationPage(new RichAboutPage())));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is RichAboutPage));
            Assert.StartsWith("Version ", ((AboutUsViewModel)Host.CurrentPage.BindingContext).Version);
            Host.Invoke(() => TapLast(Host.CurrentPage));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is PrivacyPolicyPage));
        }

        [Fact]
        public void LoginMocksCheckTheirBoxAndCloseThemselves()
        {
            TestApp.Start();
            var catalog = OpenCategory("SampleListLogin");
            // The list page is kept so that each sample's page can be told apart from it, and so
            // the return to this same instance can be recognised by reference.
            var list = Host.CurrentPage;
            foreach (var sample in catalog.Samples)
            {
                Host.Invoke(() => catalog.SampleSelected(sample));
                // sample.Name is the assertion's message, so a failure names the sample whose page
                // did not appear.
                Assert.True(Host.WaitFor(() => Host.CurrentPage != list), sample.Name);
                // A tapped checkbox toggles and shows the part of its template for its new state.
                foreach (var box in All(Host.CurrentPage).OfType<UXDivers.Grial.Checkbox>().ToList())
                {
                    var was = box.IsChecked;
                    Host.Invoke(() => ((TapGestureRecognizer)box.GestureRecognizers[0]).SendTapped(box));
                    // Compares the visibility of the grids named Checked and Unchecked with the
                    // new state. For a box that was unchecked (was is false), the Checked grid
                    // must be visible and the Unchecked grid hidden, which gives {true, false}.
                    Assert.Equal(new[] { !was, was }, new[] { "Checked", "Unchecked" }.Select(part => All(box).OfType<Grid>().Single(grid => grid.StyleId == part).IsVisible));
                }
                Host.Invoke(() => TapLast(Host.CurrentPage));
                // Closing must return to the very list instance kept above, so the next sample
                // starts from that list.
                Assert.True(Host.WaitFor(() => Host.CurrentPage == list), sample.Name);
            }
        }
    }
}

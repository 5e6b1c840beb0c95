// The company's web pages open from the quick links at their addresses; the loading
// indicator follows the navigation; two pages follow the language.
using System.Linq;
using AndroidHost;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    public class WebPagesTests
    {
        /// <summary>
        /// Looks up a view by its x:Name on the page.
        /// </summary>
        static T Find<T>(Page page, string name) where T : Element => page.FindByName<T>(name);

        /// <summary>
        /// The cast throws if the page's WebView source is not a UrlWebViewSource.
        /// </summary>
        static string Address(Page page) => ((UrlWebViewSource)Find<WebView>(page, "WebView").Source).Url;

        static Page OpenQuickLink<T>() where T : Page
        {
            var list = (SampleListViewModelBase)TestApp.OpenMenu("SampleListQuickLinks").BindingContext;
            // Each sample's CreatePage builds a page only to test its type, and Single requires
            // exactly one quick link to yield T.
            Host.Invoke(() => list.SampleSelected(list.Samples.Single(sample => sample.CreatePage() is T)));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is T));
            return Host.CurrentPage;
        }

        [Fact]
        public void QuickLinksOpenAtTheirAddressesWithTheLoadingIndicator()
        {
            TestApp.Start();
            var portal = OpenQuickLink<EmployeePortalPage>();
            Assert.Equal("https://portal.example/sites/employees", Address(portal));
            var indicator = Find<ActivityIndicator>(portal, "syncIndicator");
            Assert.True(Host.Invoke(() => indicator.IsVisible));
            // A successful Navigated event must hide both the indicator and its grid.
            Host.Invoke(() => Find<WebView>(portal, "WebView").SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, null, Address(portal), WebNavigationResult.Success)));
            Assert.False(Host.Invoke(() => indicator.IsVisible || Find<Grid>(portal, "syncIndicatorGrid").IsVisible));
            // Showing again once a page on top of it closes, the loaded page stays uncovered.
            Host.Run(() => portal.Navigation.PushAsync(new ContentPage()));
            Host.Run(() => portal.Navigation.PopAsync());
            Assert.False(Host.Invoke(() => indicator.IsVisible));
            // Starting a new navigation must show the indicator again.
            Host.Invoke(() => Find<WebView>(portal, "WebView").SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, null, Address(portal))));
            Assert.True(Host.Invoke(() => indicator.IsVisible));

            // The name key is used exactly as the menu spells it.
            var knowledgeBase = TestApp.OpenMenu("SampleListKnowledsgeBase");
            Assert.Equal("https://companyportal.example/sites/intranet/SitePages/FAQ.aspx", Address(knowledgeBase));
        }

        [Fact]
        public void Office365AndTheCorporateSiteFollowTheLanguage()
        {
            TestApp.Start();
            var office = OpenQuickLink<Office365Page>();
            // The corporate site page is pushed on top, so the office page is no longer current.
            Host.Invoke(() => office.Navigation.PushAsync(new LanronoSteelSitePage()));
            var site = Host.CurrentPage;
            // After the direction is swapped, both addresses must switch to Arabic, including the
            // office page's, which is no longer on top.
            Host.Invoke(RtlSwapHelper.SwapDirection);
            Assert.Equal("https://www.office.com/?omkt=ar", Address(office));
            Assert.Equal("https://www.corporate-site.example/ar", Address(site));
        }
    }
}

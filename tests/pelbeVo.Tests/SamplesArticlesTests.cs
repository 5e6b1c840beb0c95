// The article, navigation, dashboard, performance, task and timeline samples, opened from the catalog.
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using UXDivers.Grial;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Opens the catalog's sample pages the way the user does and reads what they show. Open starts
    /// the host, pushes the category's list onto the flyout detail, selects the sample by its
    /// translated name and waits until another page is current. Views walks the logical tree but,
    /// for a ListView, goes through its templated items so each row's cells are built and their
    /// labels can be read. Texts gathers every label's text from that walk, and the facts tap rows,
    /// gestures and pickers on the UI side through Host.
    /// </summary>
    public class SamplesArticlesTests
    {
        // Opens the sample as the user does: its category's list, then the sample.
        static Page Open(string category, string sample)
        {
            Host.Start();
            Host.Run(async () =>
            {
                // The list is made with the category's index in SamplesCatalog.Categories, found
                // by its name key; an unknown key gives -1.
                var list = new SamplesListPage(SamplesCatalog.Categories.FindIndex(c => c.NameKey == category));
                await ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.PushAsync(list);
                var samples = (SampleListViewModelBase)list.BindingContext;
                samples.SampleSelected(samples.Samples.Single(s => s.Name == Translator.Current[sample]));
            });
            // The wait ends once the sample's page has replaced the list.
            Assert.True(Host.WaitFor(() => !(Host.CurrentPage is SamplesListPage)));
            return Host.CurrentPage;
        }

        // The element and all below it, with the rows of its lists built.
        static List<Element> Views(Element root) => Host.Invoke(() =>
        {
            // A ListView's rows are reached through its templated cells rather than its logical
            // children, so each row's cell is built and walked.
            var children = root is ListView list
                ? ((ITemplatedItemsView<Cell>)list).TemplatedItems.Cast<Element>()
                : ((IElementController)root).LogicalChildren;
            // The root comes before its descendants, in depth-first order.
            return children.ToList().SelectMany(Views).Prepend(root).ToList();
        });

        static List<string> Texts(Element root) => Views(root).OfType<Label>().Select(l => l.Text).ToList();

        [Fact]
        public void ArticleOpensWithItsCommentsAndRelatedArticles()
        {
            var page = Open("SampleListArticles", "PageTitleArticlesFeed");
            // The related article's title already shows on the feed.
            Assert.Contains("Family day in March", Texts(page));

            // Tapping the first row opens that article's detail page.
            Host.Invoke(() => Views(page).OfType<ListView>().Single().NotifyRowTapped(0));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is ArticleDetailPage));
            var detail = Host.CurrentPage;
            // The detail shows the article, its comment and the related article.
            Assert.Contains("Annual awards announced", Texts(detail));
            Assert.Contains("Congratulations to all of them!", Texts(detail));
            Assert.Contains("Family day in March", Texts(detail));

            Host.Invoke(() => Views(detail).OfType<ListView>().Single().NotifyRowTapped(0));
            // Tapping the comment row raises an alert naming the comment.
            Assert.True(Host.WaitFor(() => Host.Alerts.Any(a => a.Message == "Tapped Congratulations to all of them!")));
        }

        [Fact]
        public void NavigationItemTellsItsNameWhenChosen()
        {
            var page = Open("SampleListNavigation", "PageTitleNavigationCardsDescriptionList");
            Assert.Contains("Requests waiting for your answer.", Texts(page));

            var list = Views(page).OfType<ListView>().Single();
            Host.Invoke(() => list.NotifyRowTapped(1));
            // Row 1 raises an alert titled with that item's name, and SelectedItem is null again
            // afterwards.
            Assert.True(Host.WaitFor(() => Host.Alerts.Any(a => a.Title == "Messages")));
            Assert.Null(Host.Invoke(() => list.SelectedItem));
        }

        [Fact]
        public void DashboardShowsNotificationTilesApart()
        {
            var views = Views(Open("SampleListDashboards", "PageTitleDashboardMultipleTiles"));
            // Notification tiles and variant tiles use different templates, and each set is
            // checked by the names bound to it, in order.
            Assert.Equal(new[] { "Messages", "Alerts" }, views.OfType<DashboardAppNotificationItemTemplate>().Select(t => ((NavigationItemData)t.BindingContext).Name));
            Assert.Equal(new[] { "Reports", "Library" }, views.OfType<DashboardVariantItemTemplate>().Select(t => ((NavigationItemData)t.BindingContext).Name));
        }

        [Fact]
        public void PerformanceFollowsThePeriodAndOpensAMembersDashboard()
        {
            var page = Open("SampleListDashboards", "PageTitlePerformanceDashboardMain");
            var views = Views(page);
            // The period is chosen on the UI side, and the chart follows it.
            Host.Invoke(() => views.OfType<Picker>().Single().SelectedItem = "This month");
            var chart = views.OfType<LineChart>().Single();
            // This month gives four points, 60, 75, 58 and 90, and a maximum of 100.
            Assert.Equal(new[] { 60d, 75, 58, 90 }, Host.Invoke(() => chart.ItemsSource.Cast<double>().ToList()));
            Assert.Equal(100, Host.Invoke(() => chart.MaxValue));
            // The page shows 283, which equals 60 + 75 + 58 + 90.
            Assert.Contains("283", Texts(page));

            // The member's row is found by the BoxView bound to that member's data, and its first
            // gesture recognizer is a tap.
            var row = Views(page).OfType<BoxView>().First(v => (v.BindingContext as FlowEmployeeData)?.Name == "Hany Youssef");
            Host.Invoke(() => ((TapGestureRecognizer)row.GestureRecognizers[0]).SendTapped(row));
            Assert.True(Host.WaitFor(() => Host.CurrentPage is EmployeePerformanceDashboardPage));
            // The member's dashboard shows 72%.
            Assert.Contains("72%", Texts(Host.CurrentPage));
        }

        [Fact]
        public void TaskPagesShowTheirTasks()
        {
            // Each Open starts the host and navigates from the catalog anew, so both task pages
            // are opened from scratch.
            Assert.Contains("Rolling line 2", Texts(Open("SampleListDashboards", "PageTitleTaskBrowser")));
            var overview = Texts(Open("SampleListDashboards", "PageTitleTaskOverview"));
            Assert.Contains("Maintenance", overview);
            Assert.Contains("Hany Youssef", overview);
        }

        [Fact]
        public void TimelineSetsInboundEntriesApart()
        {
            var views = Views(Open("SampleListDashboards", "PageTitleDocumentTimeline"));
            // Inbound entries use the right-side template and the rest the left, here two and one.
            Assert.Equal(new[] { "Contract draft received", "Contract signed" }, views.OfType<DocumentTimelineRightItemTemplate>().Select(t => ((DocumentTimelineItem)t.BindingContext).Title));
            Assert.Equal("Comments sent back", ((DocumentTimelineItem)views.OfType<DocumentTimelineLeftItemTemplate>().Single().BindingContext).Title);
        }
    }
}

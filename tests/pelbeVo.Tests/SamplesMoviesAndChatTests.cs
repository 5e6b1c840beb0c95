// The movies and chat samples, opened from the catalog.
using System.Linq;
using AndroidHost;
using Xamarin.Forms;
using Xunit;
using static pelbeVo.Tests.SamplesShopTests;

namespace pelbeVo.Tests
{
    /// <summary>
    /// These tests borrow Open, Shown, Find and Tap from SamplesShopTests, so each one starts the
    /// app and walks the catalog by itself.
    /// </summary>
    public class SamplesMoviesAndChatTests
    {
        [Fact]
        public void TappedMovieOpensItsDetailAndTheMoviesClose()
        {
            // Takes the movies main page's last poster. Its Content is the view that carries the
            // tap recognizers.
            var poster = Find<MoviesSectionItemTemplate>(Open<MoviesMainPage>("SampleListMovies", "PageTitleMoviesMain")).Last();
            Tap((View)poster.Content);
            var movie = (FlowMovieData)poster.BindingContext;
            var detail = Shown<MovieDetailPage>();
            Assert.Same(movie, detail.BindingContext);
            // Tags are shown upper-cased and in order: a tag "drama" must appear as "DRAMA" in the
            // same position.
            Assert.Equal(movie.Tags.Select(t => t.ToUpper()), Find<Tag>(detail).Select(t => t.Text));

            var modals = Application.Current.MainPage.Navigation.ModalStack;
            // The movie pages are shown modally in a MoviesNavigationPage. Activating its only
            // toolbar item must close every modal page; Single throws if it has more than one
            // item.
            Host.Invoke(() => ((IMenuItemController)((MoviesNavigationPage)modals.Last()).ToolbarItems.Single()).Activate());
            Assert.True(Host.WaitFor(() => modals.Count == 0));
        }

        [Fact]
        public void ChatPagesListTheMessagesOfTheirData()
        {
            (string Row, string Body)[] Rows(Page page)
            {
                // Single throws unless the page holds exactly one ListView.
                var list = Find<ListView>(page).Single();
                // Each message as its row shows it, inbound on one side and outbound on the other.
                return Host.Invoke(() => list.ItemsSource.Cast<ChatMessagesListViewModel.Message>().Select(m =>
                {
                    // Builds each row as the list would: the selector picks a template per
                    // message, the cell's view is created and bound to that message, and the
                    // view's type name records which template was chosen.
                    var row = ((ViewCell)((DataTemplateSelector)list.ItemTemplate).SelectTemplate(m, list).CreateContent()).View;
                    row.BindingContext = m;
                    // Single throws unless exactly one label in the row shows the message body.
                    return (row.GetType().Name, Find<Label>(row).Single(l => l.Text == m.Body).Text);
                }).ToArray());
            }

            var page = Open<ChatMessagesListPage>("SampleListChat", "PageTitleChatMessagesList");
            // The picture and send icons.
            Assert.Equal(new[] { GrialIconsFont.Picture, GrialIconsFont.Send }, Find<Label>(page).Select(l => l.Text));
            var chat = Rows(page);
            // The conversation must use both row templates, so it needs at least one message on
            // each side.
            Assert.Contains(chat, r => r.Row == nameof(ChatLeftMessageItemTemplate));
            Assert.Contains(chat, r => r.Row == nameof(ChatRightMessageItemTemplate));
            var timeline = Rows(Open<ChatTimelinePage>("SampleListChat", "PageTitleChatTimeline"));
            Assert.NotEmpty(timeline);
            // No body appears on both pages, which shows that the two pages are bound to different
            // message data.
            Assert.Empty(chat.Select(r => r.Body).Intersect(timeline.Select(r => r.Body)));
        }
    }
}

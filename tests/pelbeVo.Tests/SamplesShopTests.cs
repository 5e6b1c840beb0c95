// The shop, order, checkout and shipping samples, opened from the catalog.
using System.Collections.Generic;
using System.Linq;
using AndroidHost;
using UXDivers.Grial;
using Xamarin.Forms;
using Xunit;

namespace pelbeVo.Tests
{
    /// <summary>
    /// Holds the shop tests, plus the Open, Shown, Find and Tap helpers that other test classes
    /// import statically.
    /// </summary>
    public class SamplesShopTests
    {
        // Starts the app and opens the sample from its category's list as a user does.
        internal static T Open<T>(string category, string sample) where T : Page
        {
            // Open calls Host.Start directly, without TestApp.Start's reset of the account, the
            // culture and the popup stack.
            Host.Start();
            // The sample list is pushed onto the Detail's navigation, so the Detail must already
            // be a NavigationPage.
            Assert.True(Host.WaitFor(() => ((FlyoutPage)Application.Current.MainPage).Detail is NavigationPage));
            Host.Run(async () =>
            {
                var list = new SamplesListPage(SamplesCatalog.Categories.FindIndex(c => c.NameKey == category));
                await ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.PushAsync(list);
                var samples = (SampleListViewModelBase)list.BindingContext;
                // Samples are matched by their translated title. Translator.Current maps the key
                // to the shown name, and Single throws if no sample or several samples carry that
                // name.
                samples.SampleSelected(samples.Samples.Single(s => s.Name == Translator.Current[sample]));
            });
            return Shown<T>();
        }

        /// <summary>
        /// other lets a caller wait for a new page of a type that is already current. Passing the
        /// first OrderConfirmationPage makes the wait hold only once a second one is shown.
        /// </summary>
        internal static T Shown<T>(Page other = null) where T : Page
        {
            Assert.True(Host.WaitFor(() => Host.CurrentPage is T && Host.CurrentPage != other));
            return (T)Host.CurrentPage;
        }

        /// <summary>
        /// The tree walk is forced with ToList inside Host.Invoke, so the query runs there rather
        /// than at the caller.
        /// </summary>
        internal static List<T> Find<T>(Element element) => Host.Invoke(() => Tree(element).OfType<T>().ToList());

        static IEnumerable<Element> Tree(Element element) => new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Tree));

        /// <summary>
        /// Sends a tap to each TapGestureRecognizer of the view and ignores any other kind. A view
        /// with no tap recognizer is passed over without error.
        /// </summary>
        internal static void Tap(View view) => Host.Invoke(() => view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList().ForEach(t => t.SendTapped(view)));

        [Fact]
        public void CatalogProductOpensItsViewAndItsImageFullScreen()
        {
            var list = Find<ListView>(Open<ProductsCatalogPage>("SampleListEcommerce", "PageTitleProductsCatalog")).Single();
            var product = list.ItemsSource.Cast<ProductData>().Last();
            // Selecting the last product in the list should open its item view page.
            Host.Invoke(() => list.SelectedItem = product);
            var view = Shown<ProductItemViewPage>();
            Assert.Equal(product.Name, ((ProductItemViewViewModel)view.BindingContext).Product.Name);

            Tap(Find<Image>(view).First());
            var full = Shown<ProductImageFullScreenPage>();
            // The cast throws if the full-screen image's source is not a FileImageSource.
            Assert.Equal(product.Image, ((FileImageSource)Find<Image>(full).First().Source).File);
        }

        [Fact]
        public void RelatedProductIsBoughtAndCheckedOut()
        {
            var sample = Open<OrderConfirmationPage>("SampleListEcommerce", "PageTitleOrderConfirmation");
            var card = Find<RelatedProductCardItemTemplate>(sample).Last();
            Tap(card);
            // The card's binding context is the related product that the detail page must show.
            var related = (FlowProductData)card.BindingContext;
            Assert.Same(related, Shown<ProductDetailPage>().BindingContext);

            Host.Invoke(() => Find<Button>(Host.CurrentPage).Single(b => b.Text == Translator.Current["StringBuy"]).SendClicked());
            // Passing the first confirmation page makes the wait skip it and hold only for the new
            // page opened for the related product.
            var order = Shown<OrderConfirmationPage>(sample);
            var model = (OrderConfirmationViewModel)order.BindingContext;
            Assert.Same(related, model.Product);
            // Setting the picker to 3 sets the quantity, so the subtotal must be three times the
            // price: a price of 20 gives 60.
            Host.Invoke(() => Find<Picker>(order).Single().SelectedItem = 3);
            Assert.Equal(3 * related.Price, model.Subtotal);

            Host.Invoke(() => Find<Button>(order).Last().SendClicked());
            var checkout = Shown<CheckoutPage>();
            // Before any choice is made, the total is built from the first shipping option.
            Assert.Equal(model.Subtotal + model.ShippingOptions[0].Description, model.Total);
            // Within the Repeater, picks the grid bound to the second shipping option that has a
            // gesture recognizer, and taps it to choose that option.
            Tap(Find<Grid>(Find<Repeater>(checkout).Single()).First(g => g.BindingContext == model.ShippingOptions[1] && g.GestureRecognizers.Any()));
            Assert.Equal(model.Subtotal + model.ShippingOptions[1].Description, model.Total);
            // The label formats the total with at most two decimals, so 60.5 shows as "$ 60.5" and
            // 60 shows as "$ 60".
            Assert.Contains(Find<Label>(checkout), l => l.Text == $"$ {model.Total:0.##}");

            // The answer is given before the click that raises the alert, so that alert gets "OK".
            Host.Answer("OK");
            Host.Invoke(() => Find<Button>(checkout).Single(b => b.Text == Translator.Current["ConfirmOrder"]).SendClicked());
            Assert.True(Host.WaitFor(() => Host.Alerts.Any(a => a.Message == Translator.Current["LabelOrderPlaced"])));
            // After the alert, the Detail's navigation must be back to a single page.
            Assert.True(Host.WaitFor(() => ((FlyoutPage)Application.Current.MainPage).Detail.Navigation.NavigationStack.Count == 1));
        }

        [Fact]
        public void ShipmentsAreListedByStateAndSortByAColumn()
        {
            var page = Open<ShippingDetailPage>("SampleListEcommerce", "PageTitleShippingDetail");
            var tabs = Find<TabControl>(page).Single().Tabs;
            // The tabs must appear in this order, by translated key. The indexes used below rely
            // on it: 1 is in transit and 2 is closed.
            Assert.Equal(new[] { "StringAll", "StringInTransit", "StringClosed" }.Select(k => Translator.Current[k]), tabs.Select(t => t.Text));
            var shipments = tabs.Select(t => Find<DataGrid>(t.Content).Single().ItemsSource.Cast<ShippingDetailViewModel.Shipment>().ToList()).ToList();
            Assert.All(shipments[1], s => Assert.True(s.Progress < 1));
            Assert.All(shipments[2], s => Assert.Equal(1, s.Progress));
            // The All tab's count must equal the in-transit count plus the closed count.
            Assert.Equal(shipments[0].Count, shipments[1].Count + shipments[2].Count);

            var all = Find<DataGrid>(tabs[0].Content).Single();
            // Tapping the Price header label's parent sorts the grid by price.
            Tap((View)Find<Label>(all).Single(l => l.Text == "Price").Parent);
            // Each row's BoxView is bound to its shipment, so their order in the tree gives the
            // row order, which must be ascending by price.
            var rows = Find<BoxView>(all).Select(b => b.BindingContext).OfType<ShippingDetailViewModel.Shipment>().Select(s => s.Price);
            Assert.Equal(shipments[0].Select(s => s.Price).OrderBy(p => p), rows);
        }
    }
}

/*
 * Shows a list page bound to an ArticlesListViewModel built from this page's XAML file name, and
 * pushes a detail page for each tapped article.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace pelbeVo
{
    public partial class ArticlesListVariantPage : ContentPage
    {
        public ArticlesListVariantPage()
        {
            InitializeComponent();

            // GetType().Name gives the runtime class name, so a subclass would pass its own name;
            // here it is "ArticlesListVariantPage.xaml".
            BindingContext = new ArticlesListViewModel($"{GetType().Name}.xaml");
        }

        private async void OnItemTapped(object sender, System.EventArgs e)
        {
            var listView = sender as ListView;
            // The tapped row is read from SelectedItem; anything that is not an ArticleData
            // becomes null and is still handed to the detail page.
            var selectedData = listView.SelectedItem as ArticleData;

            var articleDetailpage = new ArticleDetailPage(selectedData);
            await Navigation.PushAsync(articleDetailpage);
        }
    }
}

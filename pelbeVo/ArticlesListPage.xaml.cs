/*
 * Code-behind for a Xamarin.Forms page that binds an article-list view model and, on an item tap,
 * pushes a detail page for the selected article.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticlesListPage : ContentPage
    {
        public ArticlesListPage()
        {
            InitializeComponent();
            BindingContext = new ArticlesListViewModel(null);
        }

        async void OnItemTapped(object sender, System.EventArgs e)
        {
            // The detail page gets the ListView's SelectedItem, cast to ArticleData, rather than
            // anything from the event arguments.
            var detailPage = new ArticleDetailPage((sender as ListView).SelectedItem as ArticleData);
            await Navigation.PushAsync(detailPage);
        }
    }
}

/*
 * Shows an article list whose view model is keyed by the page's XAML file name, and opens a detail
 * page for whichever item is tapped.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticlesFeedPage : ContentPage
    {
        public ArticlesFeedPage()
        {
            InitializeComponent();
            // The type name gives "ArticlesFeedPage.xaml" here, so renaming the class changes this
            // key.
            BindingContext = new ArticlesListViewModel(this.GetType().Name + ".xaml");
        }

        async void OnItemTapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new ArticleDetailPage(((ListView)sender).SelectedItem as ArticleData));

        }
    }
}

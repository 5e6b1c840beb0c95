/*
 * Builds the page's controls, then binds them to a freshly created ArticlesBrowserViewModel.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class ArticlesBrowserPage : ContentPage
    {
        public ArticlesBrowserPage()
        {
            InitializeComponent();
            BindingContext = new ArticlesBrowserViewModel();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A comment of ArticleDetailPage's list: its text.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleCommentItemTemplate : ContentView
    {
        public ArticleCommentItemTemplate()
        {
            InitializeComponent();
        }
    }
}

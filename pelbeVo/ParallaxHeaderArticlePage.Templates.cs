using FFImageLoading.Forms;
using UXDivers.Grial;

namespace pelbeVo
{
    /// <summary>
    /// The named views and the item template loaders that InitializeComponent (Layout) uses; the
    /// loaders build the templates of ItemTemplates.
    /// </summary>
    public partial class ParallaxHeaderArticlePage
    {
        ScrollViewScrollBehavior scroll;
        CachedImage img;

        class GalleryTemplateLoader
        {
            public object[] parentValues;
            public ParallaxHeaderArticlePage root;

            public object LoadDataTemplate() => root.GalleryItemTemplate.CreateContent();
        }

        class CardTemplateLoader
        {
            public object[] parentValues;
            public ParallaxHeaderArticlePage root;

            public object LoadDataTemplate() => root.CardItemTemplate.CreateContent();
        }

        class CommentTemplateLoader
        {
            public object[] parentValues;
            public ParallaxHeaderArticlePage root;

            public object LoadDataTemplate() => root.CommentItemTemplate.CreateContent();
        }
    }
}

/*
 * Code-behind for a ContentView whose constructor builds its content from the paired XAML.
 */
using FFImageLoading.Forms;
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class RelatedArticlesCarouselItemTemplate:ContentView
    {
        public RelatedArticlesCarouselItemTemplate()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}

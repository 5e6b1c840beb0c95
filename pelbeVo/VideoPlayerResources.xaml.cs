/*
 * Code-behind for a build-time-compiled XAML resource dictionary that loads its resources on
 * construction.
 */
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoPlayerResources : ResourceDictionary
    {
        public VideoPlayerResources()
        {
            // Fills the dictionary from its paired XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}

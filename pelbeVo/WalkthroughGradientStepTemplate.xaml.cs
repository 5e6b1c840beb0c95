/*
 * Code-behind for a walkthrough step view that inherits from WalkthroughBaseStepItemTemplate and
 * adds only its compiled XAML layout.
 */
using FFImageLoading.Forms;
using UXDivers.Grial;
using Xamanimation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughGradientStepTemplate : WalkthroughBaseStepItemTemplate
    {
        public WalkthroughGradientStepTemplate()
        {
            // Builds the XAML-defined visual tree; named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}

/*
 * Walkthrough step view whose layout comes from its paired XAML, built on the shared base step
 * template.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughImageStepTemplate : WalkthroughBaseStepItemTemplate
    {
        public WalkthroughImageStepTemplate()
        {
            // Builds the controls declared in the XAML; without this call the step shows nothing.
            InitializeComponent();
        }
    }
}

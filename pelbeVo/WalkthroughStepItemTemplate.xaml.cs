/*
 * Code-behind whose constructor loads the companion XAML markup for this view.
 */
namespace pelbeVo
{
    public partial class WalkthroughStepItemTemplate : WalkthroughBaseStepItemTemplate
    {
        public WalkthroughStepItemTemplate()
        {
            InitializeComponent();
        }
    }
}

/*
 * A walkthrough step view that extends the base step template, with its layout compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Runtime.CompilerServices;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkthroughFlatStepItemTemplate : WalkthroughBaseStepItemTemplate
    {
        public WalkthroughFlatStepItemTemplate()
        {
            // Builds the child elements declared in the compiled XAML; without this call the view
            // stays empty.
            InitializeComponent();
        }
    }
}

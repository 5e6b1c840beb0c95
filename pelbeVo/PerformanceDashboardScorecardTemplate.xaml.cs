/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerformanceDashboardScorecardTemplate : ContentView
    {
        public PerformanceDashboardScorecardTemplate()
        {
            // Builds the XAML-declared elements, so named child elements are null until this
            // returns.
            InitializeComponent();
        }
    }
}

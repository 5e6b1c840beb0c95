/*
 * Code-behind for a compiled XAML view whose layout lives in markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeSheetTotalTemplate : ContentView
    {

        public TimeSheetTotalTemplate()
        {
            // Builds the XAML-declared elements; named children are unset before this.
            InitializeComponent();
        }
    }
}

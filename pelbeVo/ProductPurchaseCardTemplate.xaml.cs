/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class ProductPurchaseCardTemplate : ContentView
    {
        public ProductPurchaseCardTemplate()
        {
            // Builds the XAML layout; named elements are null until this runs.
            InitializeComponent();
        }
    }
}

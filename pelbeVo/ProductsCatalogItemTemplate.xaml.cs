/*
 * Xamarin.Forms content view whose layout comes from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class ProductsCatalogItemTemplate : ContentView
    {
        public ProductsCatalogItemTemplate ()
        {
            // Builds the XAML-declared children; without this call the view stays empty.
            InitializeComponent ();
        }
    }
}

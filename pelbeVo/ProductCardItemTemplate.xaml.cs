using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A product card: image, maker, name and price.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductCardItemTemplate : ContentView
    {
        public ProductCardItemTemplate()
        {
            InitializeComponent();
        }
    }
}

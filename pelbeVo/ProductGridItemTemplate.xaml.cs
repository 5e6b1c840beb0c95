using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A product tile of a grid: image, name and price.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductGridItemTemplate : ContentView
    {
        public ProductGridItemTemplate()
        {
            InitializeComponent();
        }
    }
}

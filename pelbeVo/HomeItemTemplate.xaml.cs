using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A tile of the home page: a category's icon and name.
    /// </summary>
    public partial class HomeItemTemplate : ContentView
    {
        public HomeItemTemplate()
        {
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A dashboard card: the item's image above its icon and name.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardCardItemTemplate : ContentView
    {
        public DashboardCardItemTemplate()
        {
            InitializeComponent();
        }
    }
}

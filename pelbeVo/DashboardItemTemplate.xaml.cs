using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A dashboard tile: the item's icon and name over what the page shows behind them.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardItemTemplate : DashboardItemTemplateBase
    {
        public DashboardItemTemplate()
        {
            InitializeComponent();
        }
    }
}

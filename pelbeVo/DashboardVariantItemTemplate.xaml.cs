using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A square dashboard card: the item's icon at the top and its name at the bottom.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardVariantItemTemplate : DashboardItemTemplateBase
    {
        public DashboardVariantItemTemplate()
        {
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A navigation card: the item's icon on its colour, its name and description.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationCardsDescriptionListItemTemplate : ContentView
    {
        public NavigationCardsDescriptionListItemTemplate()
        {
            InitializeComponent();
        }
    }
}

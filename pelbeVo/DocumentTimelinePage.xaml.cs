/*
 * Xamarin.Forms page that loads its XAML layout, then binds a new timeline view model as its data
 * source.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class DocumentTimelinePage : ContentPage
    {
        public DocumentTimelinePage()
        {
            InitializeComponent();
            BindingContext = new DocumentTimelineViewModel();
        }
    }
}

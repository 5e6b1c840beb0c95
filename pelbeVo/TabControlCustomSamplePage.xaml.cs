/*
 * Builds a page from compiled XAML and sets its binding context to one generic ViewModel that
 * holds a SocialViewModel and a ChatMessagesListViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FFImageLoading.Forms;

using UXDivers.Grial;

using pelbeVo;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabControlCustomSamplePage : ContentPage
    {
        public TabControlCustomSamplePage()
        {
            // Builds the XAML-declared views before the binding context is assigned below.
            InitializeComponent();

            BindingContext = new ViewModel<SocialViewModel, ChatMessagesListViewModel>(new SocialViewModel(null), new ChatMessagesListViewModel(null));
        }
    }
}

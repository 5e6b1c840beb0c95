/*
 * Shows a compiled-XAML page whose bindings resolve against a chat-messages view model created in
 * the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatTimelinePage : ContentPage
    {
        public ChatTimelinePage()
        {
            InitializeComponent();
            // The runtime type name yields "ChatTimelinePage.xaml"; a subclass would pass its own
            // name instead.
            this.BindingContext = new ChatMessagesListViewModel(GetType().Name+ ".xaml");
        }
    }
}

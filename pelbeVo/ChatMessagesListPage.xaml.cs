/*
 * Builds the chat message list page from its XAML and binds it to a newly created view model.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class ChatMessagesListPage : ContentPage
    {
        public ChatMessagesListPage()
        {
            InitializeComponent();
            
            BindingContext = new ChatMessagesListViewModel(null);
        }
    }
}

/*
 * Page whose binding context is an anonymous object holding a social view model and a chat view
 * model, each built with null.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabControliOSSamplePage : ContentPage
    {
        public TabControliOSSamplePage()
        {
		    InitializeComponent ();

            // XAML bindings can reach either view model through this object's Social or Chat
            // property.
            BindingContext = new {
                Social = new SocialViewModel(null),
                Chat = new ChatMessagesListViewModel(null)
            };
		}

    }
}

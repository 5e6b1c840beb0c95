using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A friend's row: avatar and name.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FriendItemTemplate : ContentView
    {
        public FriendItemTemplate()
        {
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{  
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DialogsResources : ResourceDictionary
    {
    }
}

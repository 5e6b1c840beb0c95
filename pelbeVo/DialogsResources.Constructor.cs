/*
 * Declares a XAML-compiled resource dictionary that loads its markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DialogsResources : ResourceDictionary
    {
        public DialogsResources()
        {
            // Populates the dictionary from its paired XAML.
            InitializeComponent();
        }
    }
}

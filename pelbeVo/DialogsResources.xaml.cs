/*
 * Builds the resource dictionary whose entries its partial XAML half declares.
 */
namespace pelbeVo
{
    public partial class DialogsResources : global::Xamarin.Forms.ResourceDictionary
    {
        public DialogsResources()
        {
            // Loads the XAML-declared entries; skipping it leaves the dictionary empty.
            InitializeComponent();
        }
    }
}

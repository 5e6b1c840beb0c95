/*
 * Code-behind for a XAML resource dictionary whose entries the constructor loads.
 */
namespace pelbeVo
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class AndroidTabResources : ResourceDictionary
    {
        public AndroidTabResources()
        {
            // Parses the paired XAML, populating this dictionary's resources.
            InitializeComponent();
        }
    }
}

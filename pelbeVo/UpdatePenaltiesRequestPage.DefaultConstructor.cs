/*
 * Builds the page's XAML-declared layout when the page is constructed without arguments.
 */
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class UpdatePenaltiesRequestPage : Xamarin.Forms.ContentPage
    {
        public UpdatePenaltiesRequestPage()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}

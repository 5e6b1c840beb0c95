/*
 * Gives the page a parameterless constructor that builds its controls from the paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Xamarin.Essentials;
using System.Net.Http;

namespace pelbeVo
{
    public partial class UpdateChangingShiftRequestPage : ContentPage
    {
        public UpdateChangingShiftRequestPage()
        {
            // Must run before any code touches XAML-named controls, which stay null until then.
            InitializeComponent();
        }
    }
}

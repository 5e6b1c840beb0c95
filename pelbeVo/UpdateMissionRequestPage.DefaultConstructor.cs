/*
 * Builds the page's XAML-declared content in its parameterless constructor and gives each page
 * instance its own CheckConnectionService.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace pelbeVo
{
    public partial class UpdateMissionRequestPage : ContentPage
    {
        CheckConnectionService check = new CheckConnectionService();

        public UpdateMissionRequestPage()
        {
            // Named XAML controls stay null until this call loads the markup.
            InitializeComponent();
        }
    }
}

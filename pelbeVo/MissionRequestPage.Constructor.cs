/*
 * Declares the code-behind half of a Xamarin.Forms page whose XAML is compiled at build time, and
 * whose constructor just loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

using pelbeVo.Views.ViewModels.Auth;
using pelbeVo.Views.ViewModels.Homepage;
using UXDivers.Grial;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Newtonsoft.Json;
using pelbeVo.Views.ViewModels.HRM;
using pelbeVo.Views.ViewModels.Announcements;
using pelbeVo.Models;
using pelbeVo.Helpers;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MissionRequestPage : ContentPage
    {

        public MissionRequestPage()
        {
            // InitializeComponent is generated from the page's XAML and builds its controls; named
            // elements are null until it runs, so code that uses them must come after this call.
            InitializeComponent();
        }


    }
}

/*
 * Defines a resource dictionary whose entries come from its paired XAML markup, loaded when an
 * instance is constructed.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Plugin.Settings.Abstractions;
using Plugin.Settings;
using FFImageLoading.Forms;
using pelbeVo;
namespace pelbeVo {
    public partial class CabernetLightTheme : ResourceDictionary {
        public CabernetLightTheme() {
            // Without this call, none of the XAML-declared resources are added to the dictionary.
            this.InitializeComponent();
        }
    }
}

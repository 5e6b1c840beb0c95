using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelbeVo.HttpServices;
using pelbeVo.Models;
using pelbeVo.Views.HRM;
using FFImageLoading.Transformations;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Xamarin.Essentials;
using pelbeVo.Views.HRM.Requests.OverTime;
using pelbeVo.Views.HRM.Requests.RequestItems;
using System.Net.Http;
using pelbeVo.ServiceHelpers.APIs;
using pelbeVo.Helpers;
using Response = pelbeVo.Models.Response;
using PropertyChanged;
using pelbeVo.Enums;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateChangingShiftRequestPage : ContentPage
    {
        /// <summary>
        /// Page for editing an existing shift-change request; the constructor only builds the
        /// XAML-defined UI, so any data loading must happen elsewhere.
        /// </summary>
        public UpdateChangingShiftRequestPage()
        {
            // Must run first, since it creates the named XAML elements that later code reads.
            InitializeComponent();
        }
    }
}

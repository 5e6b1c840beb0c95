using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.Settings;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UpdateVacationRequestPage : ContentPage
	{
	}
}

/*
 * Binds the page to an EvaluateHSERequestViewModel built from its Navigation and the chosen report
 * item; the view model does the loading and saving.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EvaluateHSERequestPage : ContentPage
    {
        public EvaluateHSERequestPage(HSEUnsafeWork item)
        {
            InitializeComponent();
            BindingContext = new EvaluateHSERequestViewModel(Navigation, item);
        }
    }
}

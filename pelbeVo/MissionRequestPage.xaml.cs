/*
 * Builds this page from its compiled XAML and binds it to a MissionRequestViewModel that gets the
 * page's Navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MissionRequestPage : ContentPage
    {
        public MissionRequestPage()
        {
            InitializeComponent();
            this.BindingContext = new MissionRequestViewModel(Navigation);
        }

        /// <summary>
        /// Also passes the given rejected vacation to the view model.
        /// </summary>
        public MissionRequestPage(VacationModel rejectedVacation)
        {
            InitializeComponent();
            this.BindingContext = new MissionRequestViewModel(Navigation, rejectedVacation);
        }
    }
}

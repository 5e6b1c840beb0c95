/*
 * Shows waiting HSE requests through a bound view model, reloads them whenever the page appears,
 * and opens an evaluation page for a tapped request.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class WaitingHSERequestsPage : ContentPage
    {
        private WaitingHSERequestViewModel vm;

        public WaitingHSERequestsPage()
        {
            InitializeComponent();
            // One instance serves as both binding source and vm, so the command run in OnAppearing
            // updates what the page displays.
            BindingContext =vm = new WaitingHSERequestViewModel(Navigation);
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            vm.GetWaitingRequestCommand.Execute(null);
        }

        async void HseRequestListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var item = (HSEUnsafeWork)((ListView)sender).SelectedItem;

            await this.Navigation.PushAsync(new EvaluateHSERequestPage(item)); ;
        }
    }
}

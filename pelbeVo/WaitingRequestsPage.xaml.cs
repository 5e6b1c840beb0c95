/*
 * Shows pending requests of six kinds in separate lists and opens an edit page for a tapped one.
 * The constructor gives each list its own item template, each holding a reference back to this
 * page. It then binds the page to a view model built on the page's navigation. Every time the page
 * appears, the view model's fetch command runs again. Each tap handler reads the tapped list's
 * selected item as a request model and pushes the update page that matches its kind and fields.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class WaitingRequestsPage : ContentPage
    {
        /// <summary>
        /// Assigned in the constructor, so it is set before OnAppearing can run.
        /// </summary>
        WaitingRequestViewModel vm;
        public WaitingRequestsPage()
        {
            InitializeComponent();
            VacationListView.ItemTemplate = new DataTemplate(new FirstListItemTemplate { root = this }.LoadDataTemplate);
            MissionListView.ItemTemplate = new DataTemplate(new SecondListItemTemplate { root = this }.LoadDataTemplate);
            OvertimeListView.ItemTemplate = new DataTemplate(new ThirdListItemTemplate { root = this }.LoadDataTemplate);
            PermissionListView.ItemTemplate = new DataTemplate(new FourthListItemTemplate { root = this }.LoadDataTemplate);
            PenaltiesListView.ItemTemplate = new DataTemplate(new FifthListItemTemplate { root = this }.LoadDataTemplate);
            ChangingShiftListView.ItemTemplate = new DataTemplate(new SixthListItemTemplate { root = this }.LoadDataTemplate);

            // The view model receives this page's Navigation, so it can push pages itself.
            BindingContext = vm = new WaitingRequestViewModel(Navigation);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including returning from a pushed update page, so the
            // lists are fetched again each time.
            vm.GetWaitingRequestCommand.Execute(null);
        }

        private async void VacationListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var models = (MyRequestModel)((ListView)sender).SelectedItem;
            // Lowercasing first makes the match case-insensitive: a LeaveType of "Medical Leave"
            // opens the medical page, and any other type opens the general vacation page.
            if (models.LeaveType.ToLower().Contains("medical"))
            {
                await Navigation.PushAsync(new UpdateMedicalVacationRequestPage(models));
            }
            else
            {
                await Navigation.PushAsync(new UpdateVacationRequestPage(models, true));
            }
        }
        private async void MissionListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var models = (MyRequestModel)((ListView)sender).SelectedItem;
            // Both values must match exactly and case-sensitively; for example, Plant "HQ" with
            // LeaveType "Days" falls through to the general mission page.
            if (models.Plant == "HQ" && models.LeaveType == "Hours")
            {
                await Navigation.PushAsync(new UpdateEditMissionRequestPage(models));
            }
            else
            {
                await Navigation.PushAsync(new UpdateMissionRequestPage(models, true));
            }
        }
        private async void OvertimeListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Overtime, permission, shift-change and penalty requests each have a single update
            // page, so their handlers do not branch.
            var models = (MyRequestModel)((ListView)sender).SelectedItem;
               await Navigation.PushAsync(new UpdateOvertimeRequestPage(models, true));
        }

        private async void PermissionListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var models = (MyRequestModel)((ListView)sender).SelectedItem;
                await Navigation.PushAsync(new UpdatePermissionRequestPage(models, true));
        }

        private async void ChangingShiftListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var models = (MyRequestModel)((ListView)sender).SelectedItem;
                await Navigation.PushAsync(new UpdateChangingShiftRequestPage(models));
        }

        private async void PenaltiesListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var models = (MyRequestModel)((ListView)sender).SelectedItem;
                await Navigation.PushAsync(new UpdatePenaltiesRequestPage(models));
        }
    }
}

/*
 * Shows the user's requests in five lists and opens a matching edit page when one is tapped. The
 * view model gets this page's Navigation and reloads the lists each time the page appears. Each
 * tap handler casts the list's selected item to MyRequestModel before pushing its edit page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	public partial class EmployeeRequestsPage : ContentPage
	{
		MyRequestViewModel vm;
		public EmployeeRequestsPage()
		{
			InitializeComponent();
			// All five lists get the template returned by a single CreateRequestItemTemplate call,
			// so changing that method changes every list.
			VacationListView.ItemTemplate = MissionListView.ItemTemplate = OvertimeListView.ItemTemplate = PermissionListView.ItemTemplate = ChangingShiftListView.ItemTemplate = CreateRequestItemTemplate();
			BindingContext = vm = new MyRequestViewModel(Navigation);
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Runs on every appearance, including the return from an edit page, so that edits show
			// in the lists.
			vm.GetMyRequestCommand.Execute(null);
		}

		private async void VacationListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Takes the list's SelectedItem rather than e.Item, and any other item type fails the
			// cast with InvalidCastException.
			var req = (MyRequestModel)((ListView)sender).SelectedItem;
			await Navigation.PushAsync(new EditVacationRequestPage(req));
		}

		private async void MissionListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			var req = (MyRequestModel)((ListView)sender).SelectedItem;
			await Navigation.PushAsync(new EditMissionRequestPage(req));
		}

		private async void OvertimeListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			var req = (MyRequestModel)((ListView)sender).SelectedItem;
			await Navigation.PushAsync(new EditOvertimeRequestPage(req));
		}

		private async void PermissionListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			var req = (MyRequestModel)((ListView)sender).SelectedItem;
			await Navigation.PushAsync(new EditPermissionRequestPage(req));
		}

		private async void ChangingShiftListView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			var req = (MyRequestModel)((ListView)sender).SelectedItem;
			await Navigation.PushAsync(new EditChangingShiftRequestPage(req));
		}
	}
}

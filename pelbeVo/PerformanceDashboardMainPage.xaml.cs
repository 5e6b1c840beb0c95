/*
 * Binds each new page to its own PerformanceDashboardMainViewModel, and when a grid row is
 * selected, opens an employee dashboard for that row by pushing it onto the navigation stack.
 */
using System;
using Plugin.Settings;
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PerformanceDashboardMainPage : ContentPage
    {
        public PerformanceDashboardMainPage()
        {
            InitializeComponent();
            this.BindingContext = new PerformanceDashboardMainViewModel();
        }

        private async void OnItemSelected(object sender, EventArgs e)
        {
            var dataGrid = (DataGrid)sender;
            // The as cast yields null when the selected item is not FlowEmployeeData, and that
            // null is passed to the dashboard page.
            var data = dataGrid.SelectedItem as FlowEmployeeData;
            EmployeePerformanceDashboardPage employeePerformanceDashboardPage= new EmployeePerformanceDashboardPage(data);
            await Navigation.PushAsync(employeePerformanceDashboardPage);
        }

    }
}

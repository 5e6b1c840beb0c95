/*
 * Lists replacement employees through a view model and, when one is tapped, stores its Value in a
 * static field and pops back to the previous page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReplacementEmployeePage : ContentPage
    {
        /// <summary>
        /// Static, so the calling page can read the choice after this page is gone.
        /// </summary>
        public static string replacementEmployee;

        public ReplacementEmployeePage(List<Values> ReplacmentEmployeeList)
        {
            InitializeComponent();
            BindingContext = new ReplacementEmployeeViewModel(Navigation, ReplacmentEmployeeList);
        }

        private async void replacmentListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {

            // Set before popping so the value is ready when the previous page reappears.
            replacementEmployee = ((Values)replacmentListView.SelectedItem).Value;
            await Navigation.PopAsync();
        }
    }
}

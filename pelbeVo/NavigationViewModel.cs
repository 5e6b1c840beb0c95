using System.Collections.Generic;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// The items of a navigation list or dashboard page; the page's name selects its data.
    /// </summary>
    public class NavigationViewModel : ObservableObject
    {
        NavigationItemData _selectedItem;

        public NavigationViewModel(string page)
        {
            SampleData.Load(this, page);
        }

        public NavigationItemData Category { get; set; }

        public List<NavigationItemData> Items { get; set; }

        /// <summary>
        /// Choosing an item tells its name; the selection is then cleared so the item can be
        /// chosen again.
        /// </summary>
        public NavigationItemData SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (!SetProperty(ref _selectedItem, value) || value == null)
                    return;
                Application.Current.MainPage.DisplayAlert(value.Name, value.Description, "OK");
                SelectedItem = null;
            }
        }
    }

    public class NavigationItemData
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public string BackgroundColor { get; set; }

        public string BackgroundImage { get; set; }

        public int ItemCount { get; set; }

        public bool IsNotification { get; set; }
    }
}

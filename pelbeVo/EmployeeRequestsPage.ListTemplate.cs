/*
 * Builds the request-list cell template, padding each item from a resource found in the page's
 * dictionary, else the application's, else zero.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    public partial class EmployeeRequestsPage : ContentPage
    {
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(EmployeeRequestsPage));
        }

        // Item template shared by the request lists: a cell holding a request item with the main wrapper padding.
        private DataTemplate CreateRequestItemTemplate()
        {
            // The factory runs once per cell, so every cell gets its own item and a fresh padding
            // lookup.
            return new DataTemplate(() =>
            {
                var item = new RequestItemTemplate();
                item.Padding = FindPaddingResource("MainWrapperPadding");
                return new ViewCell { View = item };
            });
        }

        private Thickness FindPaddingResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                // A resource under this key that isn't a Thickness makes this cast throw.
                return (Thickness)value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return (Thickness)value;
            }
            // Zero on all four sides when neither dictionary holds the key.
            return default(Thickness);
        }
    }
}

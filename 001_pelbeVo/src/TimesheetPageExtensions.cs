// What TimesheetPage's code-behind calls beside its view model: Translate(), the IsCell mark and a list's Refresh().
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo
{
    public static class StringExtensions
    {
        // The app's string for a key; the page passes English texts, which have no key and come back as they are.
        public static string Translate(this string text) => Translator.Current[text];
    }

    public static class DataTemplateExtensions
    {
        public static readonly BindableProperty IsCellProperty = BindableProperty.CreateAttached("IsCell", typeof(bool), typeof(DataTemplateExtensions), false);

        public static void SetIsCell(BindableObject item, bool value) => item.SetValue(IsCellProperty, value);

        // Forms' ListView has no redraw call: setting its items again builds its rows again.
        public static void Refresh(this ListView list)
        {
            var items = list.ItemsSource;
            list.ItemsSource = null;
            list.ItemsSource = items;
        }
    }
}

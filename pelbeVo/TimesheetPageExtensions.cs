using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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

    public static class ShellExtensions
    {
        // Forms' Shell takes a route's parameters in its query string.
        public static Task GoToAsync(this Shell shell, string route, bool animate, IDictionary<string, object> parameters) =>
            shell.GoToAsync(route + "?" + string.Join("&", parameters.Select(p => p.Key + "=" + p.Value)), animate);
    }
}

/*
 * Code-behind that fills two bindable layouts with text items shown as checkboxes: selectable
 * items start unchecked and toggle, while fixed items show checked and ignore taps.
 */
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThemeOverviewPage : ContentPage
    {
        public ThemeOverviewPage()
        {
            InitializeComponent();
            // Set after InitializeComponent so the named layouts exist; the static templates are
            // initialized before any instance constructor runs.
            BindableLayout.SetItemTemplate(selectableItems, SelectableItemTemplate);
            BindableLayout.SetItemTemplate(fixedItems, FixedItemTemplate);
        }

        private static readonly DataTemplate SelectableItemTemplate = new DataTemplate(() =>
        {
            var label = new Label { Margin = new Thickness(8d, 0d) };
            // Path "." binds the label to the item itself.
            label.SetBinding(Label.TextProperty, ".");
            return new Checkbox
            {
                IsChecked = false,
                Content = label
            };
        });

        private static readonly DataTemplate FixedItemTemplate = new DataTemplate(() =>
        {
            var label = new Label { Margin = new Thickness(8d, 0d) };
            label.SetBinding(Label.TextProperty, ".");
            // InputTransparent lets touches pass through, so these stay checked.
            return new Checkbox
            {
                IsChecked = true,
                InputTransparent = true,
                Content = label
            };
        });
    }
}

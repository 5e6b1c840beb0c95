/*
 * Builds the cell layout for a shipping item in code: a two-column grid with a status icon on the
 * left and the bold item id on the right. Two icon labels share the first column, and each one's
 * visibility is bound to Progress through its own converter. Styles, fonts and converters are
 * looked up in the page's resources first, then in the application's.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo {
    public partial class ShippingDetailPage : ContentPage {

        /// <summary>
        /// Each call builds a new template and materialises one grid from it.
        /// </summary>
        private object LoadIdCellTemplate() => CreateShippingItemTemplate().CreateContent();

        private DataTemplate CreateShippingItemTemplate() {
            return new DataTemplate(() => {
                var grid = new Grid {
                    ColumnSpacing = 10,
                    RowSpacing = 0
                };
                // Attached properties that place this grid at row 0, column 0 when its parent is
                // itself a Grid.
                Grid.SetRow(grid, 0);
                Grid.SetColumn(grid, 0);
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var incompleteIcon = new Label {
                    FontSize = 24,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uEA18",
                    FontFamily = (string)LookupResource("IconsFontFamily"),
                    TextColor = Color.FromHex("#4A90E2")
                };
                // Progress is read from the cell's binding context; if the converter key is not
                // found, the cast yields null and the binding runs with no converter.
                incompleteIcon.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Progress", converter: (IValueConverter)LookupResource("IncompleteConverter")));
                grid.Children.Add(incompleteIcon);

                var completeIcon = new Label {
                    FontSize = 24,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uE938",
                    FontFamily = (string)LookupResource("IconsFontFamily"),
                    TextColor = Color.FromHex("#7ED321")
                };
                completeIcon.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Progress", converter: (IValueConverter)LookupResource("CompleteConverter")));
                grid.Children.Add(completeIcon);

                var idLabel = new Label {
                    Style = (Style)LookupResource("LabelBoldStyle"),
                    VerticalOptions = LayoutOptions.Center
                };
                // The icons default to column 0, which is auto-sized, so the id takes the
                // remaining star width.
                Grid.SetColumn(idLabel, 1);
                idLabel.SetBinding(Label.TextProperty, "Id");
                grid.Children.Add(idLabel);

                return grid;
            });
        }

        /// <summary>
        /// Page resources win over application resources; a missing key gives null, so the callers'
        /// casts produce null instead of throwing.
        /// </summary>
        private object LookupResource(string key) {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}

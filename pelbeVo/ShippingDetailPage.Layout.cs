/*
 * Builds the shipping detail page in code. InitializeComponent puts a data grid style, a shared
 * base column style and five column styles into the page resources. It then lays out a grid with a
 * navigation bar, a background box and a segmented tab control. CreateTab builds each of the three
 * tabs, binding its grid to a different collection and styling its columns by resource key, so
 * those styles must be added before it runs.
 */
using System;
using System.Reflection;
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	public partial class ShippingDetailPage : ContentPage
    {
		private void InitializeComponent()
		{
			var segmentedTabResources = new ResourceDictionary();
			segmentedTabResources.SetAndLoadSource(
				new Uri("/Styles/TabControl/SegmentedTabResources.xaml;assembly=pelbeVo", UriKind.RelativeOrAbsolute),
				"Styles/TabControl/SegmentedTabResources.xaml",
				typeof(ShippingDetailPage).GetTypeInfo().Assembly,
				null);

			SetDynamicResource(VisualElement.BackgroundColorProperty, "BasePageColor");
			SetBinding(Page.TitleProperty, Translate("PageTitleShippingDetail"));

			Resources.Add(segmentedTabResources);

			var dataGridStyle = new Style(typeof(DataGrid));
			dataGridStyle.Setters.Add(new Setter { Property = DataGrid.SelectedBackgroundColorProperty, Value = Color.FromHex("#20BFE1FF") });
			dataGridStyle.Setters.Add(new Setter { Property = DataGrid.HeaderRowBackgroundColorProperty, Value = new DynamicResource("DataGridHeaderRowBackgroundColor") });
			dataGridStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource("DataGridBackgroundColor") });
			dataGridStyle.Setters.Add(new Setter { Property = DataGrid.GridSeparatorVisibilityProperty, Value = DataGridSeparatorVisibility.None });
			dataGridStyle.Setters.Add(new Setter { Property = DataGrid.HeaderSeparatorVisibilityProperty, Value = DataGridSeparatorVisibility.None });
			Resources.Add(dataGridStyle);

			var baseColumn = new Style(typeof(DataGridColumn));
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.IsSortableProperty, Value = true });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.SortIconsFontFamilyProperty, Value = FindResource("IconsFontFamily") });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.DescendingSortIconTextProperty, Value = "\uE93B" });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.AscendingSortIconTextProperty, Value = "\uE93E" });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.ColumnWidthProperty, Value = new GridLength(0.1, GridUnitType.Star) });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextColorProperty, Value = new DynamicResource("DataGridHeaderTextColor") });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextAlignmentProperty, Value = TextAlignment.Center });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderFontSizeProperty, Value = 14d });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderFontFamilyProperty, Value = FindResource("AppBoldFontFamily") });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderPaddingProperty, Value = new Thickness(4, 14) });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.CellTextColorProperty, Value = new DynamicResource("DataGridCellTextColor") });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.CellPaddingProperty, Value = new Thickness(14) });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.CellFontSizeProperty, Value = 14d });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.CellTextAlignmentProperty, Value = new TextAlignment?(TextAlignment.Center) });
			baseColumn.Setters.Add(new Setter { Property = DataGridColumn.CellVerticalAlignmentProperty, Value = DataGridVerticalAlignment.Center });
			Resources.Add("BaseColumn", baseColumn);

			Resources.Add("IncompleteConverter", new LessThanConverter { Threshold = 1d });
			Resources.Add("CompleteConverter", new GreaterThanOrEqualConverter { Threshold = 1d });

			var idColumn = new Style(typeof(DataGridColumn)) { BasedOn = baseColumn };
			idColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Id" });
			idColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextProperty, Value = "Order ID" });
			idColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextAlignmentProperty, Value = TextAlignment.Start });
			idColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderPaddingProperty, Value = new Thickness(14) });
			idColumn.Setters.Add(new Setter { Property = DataGridColumn.ColumnWidthProperty, Value = new GridLength(120) });
			idColumn.Setters.Add(new Setter { Property = DataGridColumn.CellTemplateProperty, Value = new DataTemplate(LoadIdCellTemplate) });
			Resources.Add("IdColumn", idColumn);

			var progressColumn = new Style(typeof(DataGridColumn)) { BasedOn = baseColumn };
			progressColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Progress" });
			progressColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextProperty, Value = "Progress" });
			progressColumn.Setters.Add(new Setter { Property = DataGridColumn.ColumnWidthProperty, Value = new GridLength(85) });
			progressColumn.Setters.Add(new Setter { Property = DataGridColumn.CellTemplateProperty, Value = new DataTemplate(LoadProgressCellTemplate) });
			Resources.Add("ProgressColumn", progressColumn);

			var timeColumn = new Style(typeof(DataGridColumn)) { BasedOn = baseColumn };
			timeColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Closed" });
			timeColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextProperty, Value = "Time" });
			timeColumn.Setters.Add(new Setter { Property = DataGridColumn.ColumnWidthProperty, Value = new GridLength(80) });
			timeColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Time" });
			timeColumn.Setters.Add(new Setter { Property = DataGridColumn.CellTextAlignmentProperty, Value = new TextAlignment?(TextAlignment.Center) });
			Resources.Add("TimeColumn", timeColumn);

			var weightColumn = new Style(typeof(DataGridColumn)) { BasedOn = baseColumn };
			weightColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Score" });
			weightColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextProperty, Value = "Weight" });
			weightColumn.Setters.Add(new Setter { Property = DataGridColumn.ColumnWidthProperty, Value = new GridLength(70) });
			weightColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Weight" });
			weightColumn.Setters.Add(new Setter { Property = DataGridColumn.StringFormatProperty, Value = "{0} lb" });
			weightColumn.Setters.Add(new Setter { Property = DataGridColumn.CellTextAlignmentProperty, Value = new TextAlignment?(TextAlignment.Start) });
			Resources.Add("WeightColumn", weightColumn);

			var priceColumn = new Style(typeof(DataGridColumn)) { BasedOn = baseColumn };
			priceColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Score" });
			priceColumn.Setters.Add(new Setter { Property = DataGridColumn.HeaderTextProperty, Value = "Price" });
			priceColumn.Setters.Add(new Setter { Property = DataGridColumn.ColumnWidthProperty, Value = new GridLength(90) });
			priceColumn.Setters.Add(new Setter { Property = DataGridColumn.BindingPathProperty, Value = "Price" });
			priceColumn.Setters.Add(new Setter { Property = DataGridColumn.StringFormatProperty, Value = "${0:0.00}" });
			priceColumn.Setters.Add(new Setter { Property = DataGridColumn.CellTextAlignmentProperty, Value = new TextAlignment?(TextAlignment.Start) });
			Resources.Add("PriceColumn", priceColumn);

			var root = new Grid();

			var navigationBar = new GrialNavigationBar();
			navigationBar.SetValue(GrialNavigationBar.UseNavigationPageBarBackgroundColorProperty, true);
			navigationBar.SetValue(GrialNavigationBar.UseNavigationPageBarBackgroundGradientProperty, true);
			root.Children.Add(navigationBar);

			var background = new BoxView { Margin = new Thickness(0, 80, 0, 0) };
			background.SetDynamicResource(VisualElement.BackgroundColorProperty, "BasePageColor");
			root.Children.Add(background);

			var tabControl = new TabControl();
			tabControl.Style = (Style)FindResource("SegmentedTabStyle");
			tabControl.Tabs.Add(CreateTab("StringAll", "All"));
			tabControl.Tabs.Add(CreateTab("StringInTransit", "InTransit"));
			tabControl.Tabs.Add(CreateTab("StringClosed", "Closed"));
			root.Children.Add(tabControl);

			Content = root;
		}

		private TabItem CreateTab(string titleKey, string itemsPath)
		{
			var tab = new TabItem();
			tab.SetBinding(TabItem.TextProperty, Translate(titleKey));

			var dataGrid = new DataGrid();
			dataGrid.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 0, 0, 20));
			dataGrid.SetValue(UXDivers.Grial.Effects.ApplyIOSSafeAreaAsPaddingProperty, IOSSafeArea.Left | IOSSafeArea.Right);
			dataGrid.SetValue(DataGrid.RowHeightProperty, 60d);
			dataGrid.SetValue(DataGrid.SelectionModeProperty, DataGridSelectionMode.Single);
			dataGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
			dataGrid.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
			// itemsPath names a property of the binding context, here All, InTransit or Closed.
			dataGrid.SetBinding(DataGrid.ItemsSourceProperty, new Binding(itemsPath));

			dataGrid.ColumnDefinitions.Add(new DataGridColumn { Style = (Style)FindResource("IdColumn") });
			dataGrid.ColumnDefinitions.Add(new DataGridColumn { Style = (Style)FindResource("ProgressColumn") });
			dataGrid.ColumnDefinitions.Add(new DataGridColumn { Style = (Style)FindResource("TimeColumn") });
			dataGrid.ColumnDefinitions.Add(new DataGridColumn { Style = (Style)FindResource("WeightColumn") });
			dataGrid.ColumnDefinitions.Add(new DataGridColumn { Style = (Style)FindResource("PriceColumn") });

			var content = new Grid();
			content.Children.Add(dataGrid);
			tab.SetValue(TabItem.ContentProperty, content);

			return tab;
		}

		private static BindingBase Translate(string key)
		{
			// Uses the binding that the translate extension produces for the key, passing no
			// service provider.
			return ((IMarkupExtension<Binding>)new TranslateExtension { Key = key }).ProvideValue(null);
		}

		private object FindResource(string key)
		{
			object value;
			if (Resources.TryGetValue(key, out value))
			{
				return value;
			}

			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}

			// Returns null when neither dictionary holds the key, so the Style casts in the
			// callers then give a null style.
			return null;
		}
	}
}

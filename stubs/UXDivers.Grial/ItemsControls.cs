// Stand-in for UXDivers.Grial (the UI kit is not served): Repeater, GridView, DataGrid and DataGridColumn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace UXDivers.Grial
{
    internal static class Items
    {
        internal static List<object> List(IEnumerable source)
        {
            return source?.Cast<object>().ToList() ?? new List<object>();
        }

        internal static void Watch(object oldSource, object newSource, NotifyCollectionChangedEventHandler handler)
        {
            if (oldSource is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= handler;
            if (newSource is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += handler;
        }

        // Builds the view for one item, with the item as its BindingContext.
        internal static View Create(DataTemplate template, object item, BindableObject container)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, container);
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view != null)
                view.BindingContext = item;
            return view;
        }

        internal static void OnTap(View view, Action action)
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => action();
            view.GestureRecognizers.Add(tap);
        }
    }

    public enum RepeaterOrientation
    {
        Horizontal,
        Vertical
    }

    public enum RepeaterSelectionMode
    {
        None,
        Single
    }

    public enum RepeaterInitialSelection
    {
        None,
        First
    }

    // A scrolling stack with one view per item of ItemsSource; the selected item uses
    // SelectedItemTemplate when one is set.
    public class Repeater : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(Repeater), null,
            propertyChanged: (b, o, n) => { var r = (Repeater)b; Items.Watch(o, n, r.OnItemsChanged); r.Build(); });
        public static readonly BindableProperty ItemTemplateProperty = Bp.Of<Repeater, DataTemplate>(nameof(ItemTemplate), null, r => r.Build());
        public static readonly BindableProperty SelectedItemTemplateProperty = Bp.Of<Repeater, DataTemplate>(nameof(SelectedItemTemplate), null, r => r.Build());
        public static readonly BindableProperty SelectedItemProperty = Bp.Of<Repeater, object>(nameof(SelectedItem), null, r => r.Build(), BindingMode.TwoWay);
        public static readonly BindableProperty SelectionModeProperty = Bp.Of<Repeater, RepeaterSelectionMode>(nameof(SelectionMode), RepeaterSelectionMode.None, r => r.Build());
        public static readonly BindableProperty InitialSelectionProperty = Bp.Of<Repeater, RepeaterInitialSelection>(nameof(InitialSelection), RepeaterInitialSelection.None, r => r.Build());
        public static readonly BindableProperty OrientationProperty = Bp.Of<Repeater, RepeaterOrientation>(nameof(Orientation), RepeaterOrientation.Horizontal, r => r.Build());
        public static readonly BindableProperty ItemSizeProperty = Bp.Of<Repeater, double>(nameof(ItemSize), 0d, r => r.Build());
        public static readonly BindableProperty SpacingProperty = Bp.Of<Repeater, double>(nameof(Spacing), 6d, r => r.Build());
        public static readonly BindableProperty ScrollPaddingProperty = Bp.Of<Repeater, Thickness>(nameof(ScrollPadding), default, r => r.Build());
        public static readonly BindableProperty ScrollBarVisibilityProperty = Bp.Of<Repeater, ScrollBarVisibility>(nameof(ScrollBarVisibility), ScrollBarVisibility.Default, r => r.Build());

        private readonly StackLayout stack = new StackLayout();
        private readonly ScrollView scroll = new ScrollView();

        public Repeater()
        {
            scroll.Content = stack;
            Content = scroll;
            Build();
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public DataTemplate SelectedItemTemplate { get => (DataTemplate)GetValue(SelectedItemTemplateProperty); set => SetValue(SelectedItemTemplateProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public RepeaterSelectionMode SelectionMode { get => (RepeaterSelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public RepeaterInitialSelection InitialSelection { get => (RepeaterInitialSelection)GetValue(InitialSelectionProperty); set => SetValue(InitialSelectionProperty, value); }
        public RepeaterOrientation Orientation { get => (RepeaterOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public double ItemSize { get => (double)GetValue(ItemSizeProperty); set => SetValue(ItemSizeProperty, value); }
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
        public Thickness ScrollPadding { get => (Thickness)GetValue(ScrollPaddingProperty); set => SetValue(ScrollPaddingProperty, value); }
        public ScrollBarVisibility ScrollBarVisibility { get => (ScrollBarVisibility)GetValue(ScrollBarVisibilityProperty); set => SetValue(ScrollBarVisibilityProperty, value); }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Build();

        private void Build()
        {
            bool horizontal = Orientation == RepeaterOrientation.Horizontal;
            scroll.Orientation = horizontal ? ScrollOrientation.Horizontal : ScrollOrientation.Vertical;
            scroll.HorizontalScrollBarVisibility = scroll.VerticalScrollBarVisibility = ScrollBarVisibility;
            stack.Orientation = horizontal ? StackOrientation.Horizontal : StackOrientation.Vertical;
            stack.Spacing = Spacing;
            stack.Padding = ScrollPadding;
            stack.Children.Clear();
            var items = Items.List(ItemsSource);
            if (SelectedItem == null && SelectionMode != RepeaterSelectionMode.None && InitialSelection == RepeaterInitialSelection.First && items.Count > 0)
            {
                SelectedItem = items[0];
                return;
            }
            foreach (var item in items)
            {
                bool selected = SelectedItemTemplate != null && Equals(item, SelectedItem);
                var view = Items.Create(selected ? SelectedItemTemplate : ItemTemplate, item, this);
                if (view == null)
                    continue;
                if (ItemSize > 0)
                {
                    if (horizontal)
                        view.WidthRequest = ItemSize;
                    else
                        view.HeightRequest = ItemSize;
                }
                if (SelectionMode == RepeaterSelectionMode.Single)
                    Items.OnTap(view, () => SelectedItem = item);
                stack.Children.Add(view);
            }
        }
    }

    // Lays one view per item of ItemsSource in rows of ColumnCount cells.
    public class GridView : Grid
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GridView), null,
            propertyChanged: (b, o, n) => { var g = (GridView)b; Items.Watch(o, n, g.OnItemsChanged); g.Build(); });
        public static readonly BindableProperty ItemTemplateProperty = Bp.Of<GridView, DataTemplate>(nameof(ItemTemplate), null, g => g.Build());
        public static readonly BindableProperty ColumnCountProperty = Bp.Of<GridView, int>(nameof(ColumnCount), 1, g => g.Build());
        public static readonly BindableProperty RowCountProperty = Bp.Of<GridView, int>(nameof(RowCount), 0, g => g.Build());
        public static readonly BindableProperty ItemHeightAutoProperty = Bp.Of<GridView, bool>(nameof(ItemHeightAuto), false, g => g.Build());

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public int ColumnCount { get => (int)GetValue(ColumnCountProperty); set => SetValue(ColumnCountProperty, value); }
        // When above zero, only the first RowCount rows are laid out.
        public int RowCount { get => (int)GetValue(RowCountProperty); set => SetValue(RowCountProperty, value); }
        public bool ItemHeightAuto { get => (bool)GetValue(ItemHeightAutoProperty); set => SetValue(ItemHeightAutoProperty, value); }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Build();

        private void Build()
        {
            Children.Clear();
            ColumnDefinitions.Clear();
            RowDefinitions.Clear();
            int columns = Math.Max(1, ColumnCount);
            var items = Items.List(ItemsSource);
            if (RowCount > 0)
                items = items.Take(columns * RowCount).ToList();
            for (int c = 0; c < columns; c++)
                ColumnDefinitions.Add(new ColumnDefinition());
            for (int i = 0; i < items.Count; i++)
            {
                if (i % columns == 0)
                    RowDefinitions.Add(new RowDefinition { Height = ItemHeightAuto ? GridLength.Auto : GridLength.Star });
                var view = Items.Create(ItemTemplate, items[i], this);
                if (view != null)
                    Children.Add(view, i % columns, i / columns);
            }
        }
    }

    public enum DataGridSelectionMode
    {
        None,
        Single
    }

    public enum DataGridSeparatorVisibility
    {
        Default,
        None
    }

    // Maps to TextAlignment.
    public enum DataGridVerticalAlignment
    {
        Center = (int)TextAlignment.Center
    }

    // A header row and one row per item of ItemsSource, one cell per column. A tap on a sortable
    // column's header sorts the rows by its BindingPath (again to reverse); a tap on a row selects it.
    public class DataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(DataGrid), null,
            propertyChanged: (b, o, n) => { var d = (DataGrid)b; Items.Watch(o, n, d.OnItemsChanged); d.Build(); });
        public static readonly BindableProperty RowHeightProperty = Bp.Of<DataGrid, double>(nameof(RowHeight), 0d, d => d.Build());
        public static readonly BindableProperty SelectionModeProperty = Bp.Of<DataGrid, DataGridSelectionMode>(nameof(SelectionMode));
        public static readonly BindableProperty SelectedItemProperty = Bp.Of<DataGrid, object>(nameof(SelectedItem), null, d => d.OnSelectedItemChanged(), BindingMode.TwoWay);
        public static readonly BindableProperty SelectedBackgroundColorProperty = Bp.Of<DataGrid, Color>(nameof(SelectedBackgroundColor), default, d => d.Highlight());
        public static readonly BindableProperty HeaderRowBackgroundColorProperty = Bp.Of<DataGrid, Color>(nameof(HeaderRowBackgroundColor), default, d => d.Build());
        /// <summary>
        /// Neither separator visibility is read, so this stub draws no separator lines whatever the
        /// value, unlike the library's grid, where these show or hide its separators.
        /// </summary>
        public static readonly BindableProperty GridSeparatorVisibilityProperty = Bp.Of<DataGrid, DataGridSeparatorVisibility>(nameof(GridSeparatorVisibility));
        public static readonly BindableProperty HeaderSeparatorVisibilityProperty = Bp.Of<DataGrid, DataGridSeparatorVisibility>(nameof(HeaderSeparatorVisibility));

        private readonly Grid grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
        private readonly List<BoxView> rows = new List<BoxView>();
        private DataGridColumn sortColumn;
        private bool sortDescending;

        public DataGrid()
        {
            Content = grid;
            var columns = new ObservableCollection<DataGridColumn>();
            columns.CollectionChanged += (s, e) =>
            {
                foreach (DataGridColumn column in e.NewItems ?? new DataGridColumn[0])
                {
                    column.Parent = this;
                    column.PropertyChanged += (c, a) => Build();
                }
                Build();
            };
            ColumnDefinitions = columns;
        }

        public event EventHandler ItemSelected;

        public IList<DataGridColumn> ColumnDefinitions { get; }
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public double RowHeight { get => (double)GetValue(RowHeightProperty); set => SetValue(RowHeightProperty, value); }
        public DataGridSelectionMode SelectionMode { get => (DataGridSelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public Color SelectedBackgroundColor { get => (Color)GetValue(SelectedBackgroundColorProperty); set => SetValue(SelectedBackgroundColorProperty, value); }
        public Color HeaderRowBackgroundColor { get => (Color)GetValue(HeaderRowBackgroundColorProperty); set => SetValue(HeaderRowBackgroundColorProperty, value); }
        public DataGridSeparatorVisibility GridSeparatorVisibility { get => (DataGridSeparatorVisibility)GetValue(GridSeparatorVisibilityProperty); set => SetValue(GridSeparatorVisibilityProperty, value); }
        public DataGridSeparatorVisibility HeaderSeparatorVisibility { get => (DataGridSeparatorVisibility)GetValue(HeaderSeparatorVisibilityProperty); set => SetValue(HeaderSeparatorVisibilityProperty, value); }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Build();

        private void OnSelectedItemChanged()
        {
            Highlight();
            ItemSelected?.Invoke(this, EventArgs.Empty);
        }

        private void Highlight()
        {
            foreach (var row in rows)
                row.Color = Equals(row.BindingContext, SelectedItem) ? SelectedBackgroundColor : Color.Default;
        }

        private void Sort(DataGridColumn column)
        {
            if (!column.IsSortable)
                return;
            sortDescending = column == sortColumn && !sortDescending;
            sortColumn = column;
            Build();
        }

        private static object Read(object item, string path)
        {
            foreach (var name in (path ?? string.Empty).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                item = item?.GetType().GetProperty(name)?.GetValue(item);
            return item;
        }

        private void Build()
        {
            grid.Children.Clear();
            grid.ColumnDefinitions.Clear();
            grid.RowDefinitions.Clear();
            rows.Clear();
            var items = Items.List(ItemsSource);
            if (sortColumn != null && ColumnDefinitions.Contains(sortColumn))
            {
                Func<object, object> key = i => Read(i, sortColumn.BindingPath);
                items = (sortDescending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default)).ToList();
            }
            int count = ColumnDefinitions.Count;
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.Children.Add(new BoxView { Color = HeaderRowBackgroundColor }, 0, Math.Max(1, count), 0, 1);
            for (int c = 0; c < count; c++)
            {
                var column = ColumnDefinitions[c];
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = column.ColumnWidth });
                grid.Children.Add(CreateHeader(column), c, 0);
            }
            for (int r = 0; r < items.Count; r++)
            {
                var item = items[r];
                grid.RowDefinitions.Add(new RowDefinition { Height = RowHeight > 0 ? new GridLength(RowHeight) : GridLength.Auto });
                var row = new BoxView { BindingContext = item };
                Items.OnTap(row, () => Select(item));
                rows.Add(row);
                grid.Children.Add(row, 0, Math.Max(1, count), r + 1, r + 2);
                for (int c = 0; c < count; c++)
                {
                    var cell = CreateCell(ColumnDefinitions[c], item);
                    Items.OnTap(cell, () => Select(item));
                    grid.Children.Add(cell, c, r + 1);
                }
            }
            Highlight();
        }

        private void Select(object item)
        {
            if (SelectionMode != DataGridSelectionMode.None)
                SelectedItem = item;
        }

        private View CreateHeader(DataGridColumn column)
        {
            var text = new Label
            {
                TextColor = column.HeaderTextColor,
                FontSize = column.HeaderFontSize,
                FontFamily = column.HeaderFontFamily,
                HorizontalTextAlignment = column.HeaderTextAlignment,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            text.SetBinding(Label.TextProperty, new Binding(nameof(DataGridColumn.HeaderText), source: column));
            var header = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = column.HeaderPadding, Children = { text } };
            if (column == sortColumn)
            {
                header.Children.Add(new Label
                {
                    Text = sortDescending ? column.DescendingSortIconText : column.AscendingSortIconText,
                    FontFamily = column.SortIconsFontFamily,
                    TextColor = column.HeaderTextColor,
                    FontSize = column.HeaderFontSize
                });
            }
            Items.OnTap(header, () => Sort(column));
            return header;
        }

        private static View CreateCell(DataGridColumn column, object item)
        {
            var view = column.CellTemplate?.CreateContent() as View;
            if (view == null)
            {
                var label = new Label
                {
                    TextColor = column.CellTextColor,
                    FontSize = column.CellFontSize,
                    Padding = column.CellPadding,
                    HorizontalTextAlignment = column.CellTextAlignment ?? TextAlignment.Start,
                    VerticalTextAlignment = (TextAlignment)column.CellVerticalAlignment
                };
                label.SetBinding(Label.TextProperty, new Binding(column.BindingPath ?? ".", stringFormat: column.StringFormat));
                view = label;
            }
            view.BindingContext = item;
            return view;
        }
    }

    // A VisualElement so that Styles (with DynamicResource and Binding values) apply to it.
    public class DataGridColumn : VisualElement
    {
        public static readonly BindableProperty BindingPathProperty = Bp.Of<DataGridColumn, string>(nameof(BindingPath));
        public static readonly BindableProperty HeaderTextProperty = Bp.Of<DataGridColumn, string>(nameof(HeaderText));
        public static readonly BindableProperty ColumnWidthProperty = Bp.Of<DataGridColumn, GridLength>(nameof(ColumnWidth), GridLength.Star);
        public static readonly BindableProperty CellTemplateProperty = Bp.Of<DataGridColumn, DataTemplate>(nameof(CellTemplate));
        public static readonly BindableProperty StringFormatProperty = Bp.Of<DataGridColumn, string>(nameof(StringFormat));
        public static readonly BindableProperty IsSortableProperty = Bp.Of<DataGridColumn, bool>(nameof(IsSortable));
        public static readonly BindableProperty SortIconsFontFamilyProperty = Bp.Of<DataGridColumn, string>(nameof(SortIconsFontFamily));
        public static readonly BindableProperty AscendingSortIconTextProperty = Bp.Of<DataGridColumn, string>(nameof(AscendingSortIconText));
        public static readonly BindableProperty DescendingSortIconTextProperty = Bp.Of<DataGridColumn, string>(nameof(DescendingSortIconText));
        public static readonly BindableProperty HeaderTextColorProperty = Bp.Of<DataGridColumn, Color>(nameof(HeaderTextColor));
        public static readonly BindableProperty HeaderTextAlignmentProperty = Bp.Of<DataGridColumn, TextAlignment>(nameof(HeaderTextAlignment));
        public static readonly BindableProperty HeaderFontSizeProperty = Bp.Of<DataGridColumn, double>(nameof(HeaderFontSize), 14d);
        public static readonly BindableProperty HeaderFontFamilyProperty = Bp.Of<DataGridColumn, string>(nameof(HeaderFontFamily));
        public static readonly BindableProperty HeaderPaddingProperty = Bp.Of<DataGridColumn, Thickness>(nameof(HeaderPadding));
        public static readonly BindableProperty CellTextColorProperty = Bp.Of<DataGridColumn, Color>(nameof(CellTextColor));
        public static readonly BindableProperty CellFontSizeProperty = Bp.Of<DataGridColumn, double>(nameof(CellFontSize), 14d);
        public static readonly BindableProperty CellPaddingProperty = Bp.Of<DataGridColumn, Thickness>(nameof(CellPadding));
        public static readonly BindableProperty CellTextAlignmentProperty = Bp.Of<DataGridColumn, TextAlignment?>(nameof(CellTextAlignment));
        public static readonly BindableProperty CellVerticalAlignmentProperty = Bp.Of<DataGridColumn, DataGridVerticalAlignment>(nameof(CellVerticalAlignment), DataGridVerticalAlignment.Center);

        public string BindingPath { get => (string)GetValue(BindingPathProperty); set => SetValue(BindingPathProperty, value); }
        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }
        public GridLength ColumnWidth { get => (GridLength)GetValue(ColumnWidthProperty); set => SetValue(ColumnWidthProperty, value); }
        public DataTemplate CellTemplate { get => (DataTemplate)GetValue(CellTemplateProperty); set => SetValue(CellTemplateProperty, value); }
        public string StringFormat { get => (string)GetValue(StringFormatProperty); set => SetValue(StringFormatProperty, value); }
        public bool IsSortable { get => (bool)GetValue(IsSortableProperty); set => SetValue(IsSortableProperty, value); }
        public string SortIconsFontFamily { get => (string)GetValue(SortIconsFontFamilyProperty); set => SetValue(SortIconsFontFamilyProperty, value); }
        public string AscendingSortIconText { get => (string)GetValue(AscendingSortIconTextProperty); set => SetValue(AscendingSortIconTextProperty, value); }
        public string DescendingSortIconText { get => (string)GetValue(DescendingSortIconTextProperty); set => SetValue(DescendingSortIconTextProperty, value); }
        public Color HeaderTextColor { get => (Color)GetValue(HeaderTextColorProperty); set => SetValue(HeaderTextColorProperty, value); }
        public TextAlignment HeaderTextAlignment { get => (TextAlignment)GetValue(HeaderTextAlignmentProperty); set => SetValue(HeaderTextAlignmentProperty, value); }
        public double HeaderFontSize { get => (double)GetValue(HeaderFontSizeProperty); set => SetValue(HeaderFontSizeProperty, value); }
        public string HeaderFontFamily { get => (string)GetValue(HeaderFontFamilyProperty); set => SetValue(HeaderFontFamilyProperty, value); }
        public Thickness HeaderPadding { get => (Thickness)GetValue(HeaderPaddingProperty); set => SetValue(HeaderPaddingProperty, value); }
        public Color CellTextColor { get => (Color)GetValue(CellTextColorProperty); set => SetValue(CellTextColorProperty, value); }
        public double CellFontSize { get => (double)GetValue(CellFontSizeProperty); set => SetValue(CellFontSizeProperty, value); }
        public Thickness CellPadding { get => (Thickness)GetValue(CellPaddingProperty); set => SetValue(CellPaddingProperty, value); }
        public TextAlignment? CellTextAlignment { get => (TextAlignment?)GetValue(CellTextAlignmentProperty); set => SetValue(CellTextAlignmentProperty, value); }
        public DataGridVerticalAlignment CellVerticalAlignment { get => (DataGridVerticalAlignment)GetValue(CellVerticalAlignmentProperty); set => SetValue(CellVerticalAlignmentProperty, value); }
    }
}

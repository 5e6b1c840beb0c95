// Stand-in for UXDivers.Grial (the UI kit is not served): CardView, Checkbox, TabControl, TabItem, GrialNavigationBar, VideoPlayer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace UXDivers.Grial
{
    internal static class Bp
    {
        internal static BindableProperty Of<TOwner, T>(string name, T defaultValue = default, Action<TOwner> changed = null, BindingMode mode = BindingMode.OneWay)
            where TOwner : BindableObject
        {
            return BindableProperty.Create(name, typeof(T), typeof(TOwner), defaultValue, mode,
                propertyChanged: changed == null ? null : (BindableProperty.BindingPropertyChangedDelegate)((b, o, n) => changed((TOwner)b)));
        }

        internal static BindableProperty Attached<T>(Type owner, string name)
        {
            return BindableProperty.CreateAttached(name, typeof(T), owner, default(T));
        }
    }

    public class CardView : Grid
    {
        /// <summary>
        /// CornerRadius and ShadowOpacity are only stored here; the card lays out as a plain Grid,
        /// with no rounded corners or shadow drawn.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = Bp.Of<CardView, double>(nameof(CornerRadius));
        public static readonly BindableProperty ShadowOpacityProperty = Bp.Of<CardView, double>(nameof(ShadowOpacity));

        public double CornerRadius { get => (double)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public double ShadowOpacity { get => (double)GetValue(ShadowOpacityProperty); set => SetValue(ShadowOpacityProperty, value); }
    }

    // A tap toggles IsChecked; the template parts named "Checked" and "Unchecked" show the state.
    public class Checkbox : ContentView
    {
        public static readonly BindableProperty IsCheckedProperty = Bp.Of<Checkbox, bool>(nameof(IsChecked), false, c => c.OnIsCheckedChanged(), BindingMode.TwoWay);
        public static readonly BindableProperty IconFontSizeProperty = Bp.Of<Checkbox, double>(nameof(IconFontSize), 14d);
        public static readonly BindableProperty IconColorProperty = Bp.Of<Checkbox, Color>(nameof(IconColor));
        public static readonly BindableProperty CheckedBackgroundColorProperty = Bp.Of<Checkbox, Color>(nameof(CheckedBackgroundColor));
        public static readonly BindableProperty CheckedBorderColorProperty = Bp.Of<Checkbox, Color>(nameof(CheckedBorderColor));
        public static readonly BindableProperty UncheckedBackgroundColorProperty = Bp.Of<Checkbox, Color>(nameof(UncheckedBackgroundColor));
        public static readonly BindableProperty UncheckedBorderColorProperty = Bp.Of<Checkbox, Color>(nameof(UncheckedBorderColor));

        public event EventHandler<CheckedChangedEventArgs> IsCheckedChanged;

        public Checkbox()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => IsChecked = !IsChecked;
            GestureRecognizers.Add(tap);
        }

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public double IconFontSize { get => (double)GetValue(IconFontSizeProperty); set => SetValue(IconFontSizeProperty, value); }
        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }
        public Color CheckedBackgroundColor { get => (Color)GetValue(CheckedBackgroundColorProperty); set => SetValue(CheckedBackgroundColorProperty, value); }
        public Color CheckedBorderColor { get => (Color)GetValue(CheckedBorderColorProperty); set => SetValue(CheckedBorderColorProperty, value); }
        public Color UncheckedBackgroundColor { get => (Color)GetValue(UncheckedBackgroundColorProperty); set => SetValue(UncheckedBackgroundColorProperty, value); }
        public Color UncheckedBorderColor { get => (Color)GetValue(UncheckedBorderColorProperty); set => SetValue(UncheckedBorderColorProperty, value); }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ShowState();
        }

        private void OnIsCheckedChanged()
        {
            ShowState();
            IsCheckedChanged?.Invoke(this, new CheckedChangedEventArgs(IsChecked));
        }

        private void ShowState()
        {
            if (GetTemplateChild("Checked") is VisualElement checkedPart)
                checkedPart.IsVisible = IsChecked;
            if (GetTemplateChild("Unchecked") is VisualElement uncheckedPart)
                uncheckedPart.IsVisible = !IsChecked;
        }
    }

    public enum TabStripPlacement
    {
        Top,
        Bottom
    }

    // A strip of TabItems (each drawn by TabItemControlTemplate) and a content area that shows
    // the Content of the selected tab only. Tapping a tab selects it.
    [ContentProperty(nameof(Tabs))]
    public class TabControl : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty = Bp.Of<TabControl, int>(nameof(SelectedIndex), 0, t => t.Select(), BindingMode.TwoWay);
        public static readonly BindableProperty TabStripPlacementProperty = Bp.Of<TabControl, TabStripPlacement>(nameof(TabStripPlacement), TabStripPlacement.Top, t => t.Arrange());
        public static readonly BindableProperty TabStripBackgroundColorProperty = Bp.Of<TabControl, Color>(nameof(TabStripBackgroundColor), default, t => t.Arrange());
        public static readonly BindableProperty TabContentBackgroundColorProperty = Bp.Of<TabControl, Color>(nameof(TabContentBackgroundColor), default, t => t.Arrange());
        public static readonly BindableProperty TabStripStyleProperty = Bp.Of<TabControl, Style>(nameof(TabStripStyle), null, t => t.Arrange());
        public static readonly BindableProperty TabStripHeightProperty = Bp.Of<TabControl, double>(nameof(TabStripHeight), 0d, t => t.Arrange());
        public static readonly BindableProperty TabItemStyleProperty = Bp.Of<TabControl, Style>(nameof(TabItemStyle), null, t => t.Arrange());
        public static readonly BindableProperty TabItemControlTemplateProperty = Bp.Of<TabControl, ControlTemplate>(nameof(TabItemControlTemplate), null, t => t.Arrange());
        /// <summary>
        /// This value is only stored; changing SelectedIndex here just flips each body page's
        /// visibility, with no transition.
        /// </summary>
        public static readonly BindableProperty AnimateTransitionProperty = Bp.Of<TabControl, bool>(nameof(AnimateTransition));

        private readonly Grid strip = new Grid { ColumnSpacing = 0 };
        private readonly Grid body = new Grid();

        public TabControl()
        {
            RowSpacing = 0;
            RowDefinitions.Add(new RowDefinition());
            RowDefinitions.Add(new RowDefinition());
            Children.Add(strip);
            Children.Add(body);
            var tabs = new ObservableCollection<TabItem>();
            tabs.CollectionChanged += (s, e) => Build();
            Tabs = tabs;
            Arrange();
        }

        public IList<TabItem> Tabs { get; }
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
        public TabStripPlacement TabStripPlacement { get => (TabStripPlacement)GetValue(TabStripPlacementProperty); set => SetValue(TabStripPlacementProperty, value); }
        public Color TabStripBackgroundColor { get => (Color)GetValue(TabStripBackgroundColorProperty); set => SetValue(TabStripBackgroundColorProperty, value); }
        public Color TabContentBackgroundColor { get => (Color)GetValue(TabContentBackgroundColorProperty); set => SetValue(TabContentBackgroundColorProperty, value); }
        public Style TabStripStyle { get => (Style)GetValue(TabStripStyleProperty); set => SetValue(TabStripStyleProperty, value); }
        public double TabStripHeight { get => (double)GetValue(TabStripHeightProperty); set => SetValue(TabStripHeightProperty, value); }
        public Style TabItemStyle { get => (Style)GetValue(TabItemStyleProperty); set => SetValue(TabItemStyleProperty, value); }
        public ControlTemplate TabItemControlTemplate { get => (ControlTemplate)GetValue(TabItemControlTemplateProperty); set => SetValue(TabItemControlTemplateProperty, value); }
        public bool AnimateTransition { get => (bool)GetValue(AnimateTransitionProperty); set => SetValue(AnimateTransitionProperty, value); }

        internal void Build()
        {
            foreach (ContentView page in body.Children)
                page.Content = null;
            strip.Children.Clear();
            strip.ColumnDefinitions.Clear();
            body.Children.Clear();
            for (int i = 0; i < Tabs.Count; i++)
            {
                strip.ColumnDefinitions.Add(new ColumnDefinition());
                strip.Children.Add(Tabs[i], i, 0);
                body.Children.Add(new ContentView { Content = Tabs[i].Content });
            }
            Arrange();
            Select();
        }

        private void Arrange()
        {
            bool top = TabStripPlacement == TabStripPlacement.Top;
            RowDefinitions[0].Height = top ? GridLength.Auto : GridLength.Star;
            RowDefinitions[1].Height = top ? GridLength.Star : GridLength.Auto;
            SetRow(strip, top ? 0 : 1);
            SetRow(body, top ? 1 : 0);
            strip.Style = TabStripStyle;
            strip.BackgroundColor = TabStripBackgroundColor;
            strip.HeightRequest = TabStripHeight > 0 ? TabStripHeight : -1;
            body.BackgroundColor = TabContentBackgroundColor;
            foreach (var tab in Tabs)
            {
                if (TabItemStyle != null)
                    tab.Style = TabItemStyle;
                if (TabItemControlTemplate != null)
                    tab.ControlTemplate = TabItemControlTemplate;
            }
        }

        private void Select()
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                Tabs[i].IsSelected = i == SelectedIndex;
                body.Children[i].IsVisible = i == SelectedIndex;
            }
        }
    }

    // One tab: the TemplatedView itself is the tab header; Content is shown by the TabControl.
    [ContentProperty(nameof(Content))]
    public class TabItem : TemplatedView
    {
        public static readonly BindableProperty ContentProperty = Bp.Of<TabItem, View>(nameof(Content), null, t => (t.Parent?.Parent as TabControl)?.Build());
        public static readonly BindableProperty TextProperty = Bp.Of<TabItem, string>(nameof(Text));
        public static readonly BindableProperty IconTextProperty = Bp.Of<TabItem, string>(nameof(IconText));
        public static readonly BindableProperty IconImageProperty = Bp.Of<TabItem, ImageSource>(nameof(IconImage));
        public static readonly BindableProperty IconImageSelectedProperty = Bp.Of<TabItem, ImageSource>(nameof(IconImageSelected));
        public static readonly BindableProperty BadgeTextProperty = Bp.Of<TabItem, string>(nameof(BadgeText));
        public static readonly BindableProperty FontSizeProperty = Bp.Of<TabItem, double>(nameof(FontSize), 14d);
        public static readonly BindableProperty TextColorProperty = Bp.Of<TabItem, Color>(nameof(TextColor));
        public static readonly BindableProperty TextColorSelectedProperty = Bp.Of<TabItem, Color>(nameof(TextColorSelected));
        public static readonly BindableProperty IconTextFontFamilyProperty = Bp.Of<TabItem, string>(nameof(IconTextFontFamily));
        public static readonly BindableProperty IconTextFontSizeProperty = Bp.Of<TabItem, double>(nameof(IconTextFontSize), 14d);
        public static readonly BindableProperty IconTextColorProperty = Bp.Of<TabItem, Color>(nameof(IconTextColor));
        public static readonly BindableProperty IconTextColorSelectedProperty = Bp.Of<TabItem, Color>(nameof(IconTextColorSelected));
        public static readonly BindableProperty BadgeTextColorProperty = Bp.Of<TabItem, Color>(nameof(BadgeTextColor));
        public static readonly BindableProperty BadgeBackgroundColorProperty = Bp.Of<TabItem, Color>(nameof(BadgeBackgroundColor));

        private bool isSelected;

        public TabItem()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) =>
            {
                if (Parent?.Parent is TabControl control)
                    control.SelectedIndex = control.Tabs.IndexOf(this);
            };
            GestureRecognizers.Add(tap);
        }

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string IconText { get => (string)GetValue(IconTextProperty); set => SetValue(IconTextProperty, value); }
        public ImageSource IconImage { get => (ImageSource)GetValue(IconImageProperty); set => SetValue(IconImageProperty, value); }
        public ImageSource IconImageSelected { get => (ImageSource)GetValue(IconImageSelectedProperty); set => SetValue(IconImageSelectedProperty, value); }
        public string BadgeText { get => (string)GetValue(BadgeTextProperty); set => SetValue(BadgeTextProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color TextColorSelected { get => (Color)GetValue(TextColorSelectedProperty); set => SetValue(TextColorSelectedProperty, value); }
        public string IconTextFontFamily { get => (string)GetValue(IconTextFontFamilyProperty); set => SetValue(IconTextFontFamilyProperty, value); }
        public double IconTextFontSize { get => (double)GetValue(IconTextFontSizeProperty); set => SetValue(IconTextFontSizeProperty, value); }
        public Color IconTextColor { get => (Color)GetValue(IconTextColorProperty); set => SetValue(IconTextColorProperty, value); }
        public Color IconTextColorSelected { get => (Color)GetValue(IconTextColorSelectedProperty); set => SetValue(IconTextColorSelectedProperty, value); }
        public Color BadgeTextColor { get => (Color)GetValue(BadgeTextColorProperty); set => SetValue(BadgeTextColorProperty, value); }
        public Color BadgeBackgroundColor { get => (Color)GetValue(BadgeBackgroundColorProperty); set => SetValue(BadgeBackgroundColorProperty, value); }

        // Read by the tab templates through TemplateBindings.
        public bool IsSelected
        {
            get => isSelected;
            internal set
            {
                isSelected = value;
                OnPropertyChanged();
            }
        }
        public ImageSource CurrentIconImage => IsSelected && IconImageSelected != null ? IconImageSelected : IconImage;
        public string CurrentIconText => IconText;
        public Color CurrentIconTextColor => IsSelected ? IconTextColorSelected : IconTextColor;
        public Color CurrentTextColor => IsSelected ? TextColorSelected : TextColor;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName != null && !propertyName.StartsWith("Current", StringComparison.Ordinal))
            {
                base.OnPropertyChanged(nameof(CurrentIconImage));
                base.OnPropertyChanged(nameof(CurrentIconText));
                base.OnPropertyChanged(nameof(CurrentIconTextColor));
                base.OnPropertyChanged(nameof(CurrentTextColor));
            }
        }
    }

    public class GrialNavigationBar : View
    {
        /// <summary>
        /// These values are only stored; this view draws no bar of its own.
        /// </summary>
        public static readonly BindableProperty UseNavigationPageBarBackgroundColorProperty = Bp.Of<GrialNavigationBar, bool>(nameof(UseNavigationPageBarBackgroundColor));
        public static readonly BindableProperty UseNavigationPageBarBackgroundGradientProperty = Bp.Of<GrialNavigationBar, bool>(nameof(UseNavigationPageBarBackgroundGradient));
        public static readonly BindableProperty HeightRequestBeyondNativeBarProperty = Bp.Of<GrialNavigationBar, double>(nameof(HeightRequestBeyondNativeBar));

        public bool UseNavigationPageBarBackgroundColor { get => (bool)GetValue(UseNavigationPageBarBackgroundColorProperty); set => SetValue(UseNavigationPageBarBackgroundColorProperty, value); }
        public bool UseNavigationPageBarBackgroundGradient { get => (bool)GetValue(UseNavigationPageBarBackgroundGradientProperty); set => SetValue(UseNavigationPageBarBackgroundGradientProperty, value); }
        public double HeightRequestBeyondNativeBar { get => (double)GetValue(HeightRequestBeyondNativeBarProperty); set => SetValue(HeightRequestBeyondNativeBarProperty, value); }
    }

    // Only styled by VideoPlayerResources.xaml; no page places one.
    public class VideoPlayer : View
    {
        /// <summary>
        /// Nothing here loads or plays media; every property is a stored value that no code reads.
        /// </summary>
        public static readonly BindableProperty SkinTemplateProperty = Bp.Of<VideoPlayer, ControlTemplate>(nameof(SkinTemplate));
        public static readonly BindableProperty ErrorTemplateProperty = Bp.Of<VideoPlayer, ControlTemplate>(nameof(ErrorTemplate));
        public static readonly BindableProperty LoadingSpinnerColorProperty = Bp.Of<VideoPlayer, Color>(nameof(LoadingSpinnerColor));
        public static readonly BindableProperty AutoPlayProperty = Bp.Of<VideoPlayer, bool>(nameof(AutoPlay));
        public static readonly BindableProperty IsMutedProperty = Bp.Of<VideoPlayer, bool>(nameof(IsMuted));
        public static readonly BindableProperty RepeatProperty = Bp.Of<VideoPlayer, bool>(nameof(Repeat));
        public static readonly BindableProperty AspectProperty = Bp.Of<VideoPlayer, Aspect>(nameof(Aspect));

        public ControlTemplate SkinTemplate { get => (ControlTemplate)GetValue(SkinTemplateProperty); set => SetValue(SkinTemplateProperty, value); }
        public ControlTemplate ErrorTemplate { get => (ControlTemplate)GetValue(ErrorTemplateProperty); set => SetValue(ErrorTemplateProperty, value); }
        public Color LoadingSpinnerColor { get => (Color)GetValue(LoadingSpinnerColorProperty); set => SetValue(LoadingSpinnerColorProperty, value); }
        public bool AutoPlay { get => (bool)GetValue(AutoPlayProperty); set => SetValue(AutoPlayProperty, value); }
        public bool IsMuted { get => (bool)GetValue(IsMutedProperty); set => SetValue(IsMutedProperty, value); }
        public bool Repeat { get => (bool)GetValue(RepeatProperty); set => SetValue(RepeatProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
    }
}

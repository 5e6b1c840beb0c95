/*
 * Builds a penalty request form in code and binds every field, command and visibility flag by path
 * to the view model that the constructor assigns, so the form's values live in the view model and
 * not in the page. The form has a header, issuer and recipient rows, a numeric code entry with a
 * search button, a date picker, a value picker, a reason editor and a submit button. A full-page
 * overlay bound to IsBusy sits above the scroll view while the view model reports work. Static
 * helpers build the repeated row and caption styles and turn markup extensions into bindings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UXDivers.Grial;

namespace pelbeVo
{
    public partial class PenaltiesRequestPage : global::Xamarin.Forms.ContentPage
    {
        Grid syncIndicatorGrid;
        ActivityIndicator syncIndicator;

        public PenaltiesRequestPage()
        {
            InitializeComponent();
            // Bindings were created by path before this line and resolve once the context is set;
            // the view model gets the page's Navigation.
            BindingContext = new PenalitiesRequestViewModel(Navigation);
        }

        private void InitializeComponent()
        {
            SetBinding(TitleProperty, Translate("PageTitlePenaltiesRequest"));
            SetDynamicResource(BackgroundColorProperty, "MainWrapperBackgroundColor");

            var rootGrid = new Grid();

            var backgroundImage = new Image
            {
                Style = (Style)FindStaticResource("MainMenuBackgroundImageStyle")
            };
            rootGrid.Children.Add(backgroundImage);

            var scrollView = new ScrollView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            scrollView.SetValue(UXDivers.Grial.Effects.IgnoreIOSSafeAreaOnScrollViewProperty, IOSSafeArea.Bottom);

            var contentGrid = new Grid
            {
                RowSpacing = 0d,
                Padding = new Thickness(20d)
            };
            contentGrid.SetValue(UXDivers.Grial.Effects.ApplyIOSSafeAreaAsPaddingProperty, IOSSafeArea.Bottom);
            contentGrid.SetValue(UXDivers.Grial.Effects.IOSSafeAreaBottomSizeProperty, (double?)15d);
            contentGrid.Style = (Style)FindStaticResource("ResponsiveLandscapeMarginStyle");
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var formStack = new StackLayout { Spacing = 20d };

            // Header
            var headerStack = new StackLayout
            {
                Spacing = 5d,
                Padding = new Thickness(10d),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var logoImage = new Image
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            logoImage.SetDynamicResource(Image.SourceProperty, "BSLogo");
            headerStack.Children.Add(logoImage);

            var titleLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            titleLabel.SetBinding(Label.TextProperty, Translate("PageTitlePenaltiesRequest"));
            titleLabel.SetBinding(Label.FontSizeProperty, OrientationSize(22d, 28d));
            titleLabel.SetDynamicResource(Label.TextColorProperty, "BaseTextColor");
            headerStack.Children.Add(titleLabel);

            var subtitleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center
            };
            subtitleLabel.SetBinding(Label.TextProperty, Translate("StringHRM"));
            subtitleLabel.SetBinding(Label.FontSizeProperty, OrientationSize(15d, 18d));
            headerStack.Children.Add(subtitleLabel);

            var horizontalRule = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0d, 5d)
            };
            horizontalRule.SetDynamicResource(StyleProperty, "HorizontalRuleStyle");
            horizontalRule.SetDynamicResource(BackgroundColorProperty, "OverImageHighlightedColor");
            headerStack.Children.Add(horizontalRule);

            formStack.Children.Add(headerStack);

            // Issuer
            var issuerGrid = CreateFieldGrid();
            issuerGrid.Children.Add(CreateCaptionLabel("StringIssuerName"));
            issuerGrid.Children.Add(CreateValueLabel("Name"));
            formStack.Children.Add(issuerGrid);

            // Employee search
            var searchGrid = new Grid();
            searchGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var issueCodeEntry = new Entry
            {
                MaxLength = 5,
                Keyboard = Keyboard.Numeric,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            issueCodeEntry.SetBinding(Entry.TextProperty, "IssueCode");
            issueCodeEntry.SetValue(EntryProperties.BorderStyleProperty, BorderStyle.RoundRect);
            issueCodeEntry.SetValue(EntryProperties.BorderCornerRadiusProperty, 20f);
            issueCodeEntry.SetValue(EntryProperties.HorizontalPaddingProperty, 20f);
            issueCodeEntry.SetDynamicResource(Entry.HorizontalTextAlignmentProperty, "LayoutDirectionHorizontalTextAlignment");
            issueCodeEntry.SetBinding(Entry.PlaceholderProperty, Translate("StringIssueToCode"));
            searchGrid.Children.Add(issueCodeEntry);

            var searchButton = new Button
            {
                HeightRequest = 44d,
                VerticalOptions = LayoutOptions.Center
            };
            searchButton.SetBinding(Button.CommandProperty, "OnSearchEmployeeCommand");
            Grid.SetColumn(searchButton, 1);
            searchButton.SetBinding(Button.TextProperty, Translate("ButtonSearch"));
            searchButton.Style = (Style)FindStaticResource("PrimaryActionButtonStyle");
            searchButton.Padding = new Thickness(10d, 0d);
            searchButton.Margin = new Thickness(10d, 0d);
            searchGrid.Children.Add(searchButton);

            formStack.Children.Add(searchGrid);

            // Issued to
            var issueToGrid = CreateFieldGrid();
            issueToGrid.Children.Add(CreateCaptionLabel("StringIssueToName"));
            issueToGrid.Children.Add(CreateValueLabel("IssueName"));
            formStack.Children.Add(issueToGrid);

            // Issuance date
            var dateGrid = new Grid();
            dateGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var datePicker = new DatePicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Format = "dd-MM-yyyy"
            };
            datePicker.SetBinding(DatePicker.DateProperty, "Date");
            datePicker.SetDynamicResource(PickerProperties.HorizontalTextAlignmentProperty, "LayoutDirectionInverseHorizontalTextAlignment");
            datePicker.SetValue(PickerProperties.BorderStyleProperty, BorderStyle.RoundRect);
            datePicker.SetValue(PickerProperties.BorderCornerRadiusProperty, 20f);
            datePicker.SetValue(PickerProperties.HorizontalPaddingProperty, 20f);
            dateGrid.Children.Add(datePicker);
            dateGrid.Children.Add(CreatePickerCaptionLabel("StringIssuanceDate"));

            formStack.Children.Add(dateGrid);

            // Penalty value
            var valueGrid = new Grid();
            valueGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var valuePicker = new Picker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            valuePicker.SetDynamicResource(PickerProperties.HorizontalTextAlignmentProperty, "LayoutDirectionInverseHorizontalTextAlignment");
            valuePicker.SetValue(PickerProperties.BorderStyleProperty, BorderStyle.RoundRect);
            valuePicker.SetValue(PickerProperties.BorderCornerRadiusProperty, 20f);
            valuePicker.SetValue(PickerProperties.HorizontalPaddingProperty, 20f);
            valuePicker.SetBinding(Picker.ItemsSourceProperty, "PenalitiesValueList");
            valuePicker.ItemDisplayBinding = new Binding("Name");
            valuePicker.SetBinding(Picker.SelectedItemProperty, "SelectedValue");
            valueGrid.Children.Add(valuePicker);
            valueGrid.Children.Add(CreatePickerCaptionLabel("StringValue"));

            formStack.Children.Add(valueGrid);

            // Reason
            var reasonEditor = new Editor
            {
                IsSpellCheckEnabled = true,
                IsTextPredictionEnabled = true,
                AutoSize = EditorAutoSizeOption.TextChanges,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            reasonEditor.SetBinding(Editor.TextProperty, "Reason");
            reasonEditor.SetValue(EditorProperties.BorderStyleProperty, BorderStyle.RoundRect);
            reasonEditor.SetValue(EditorProperties.BorderCornerRadiusProperty, 20f);
            reasonEditor.SetValue(EditorProperties.HorizontalPaddingProperty, 10f);
            reasonEditor.SetDynamicResource(EditorProperties.HorizontalTextAlignmentProperty, "LayoutDirectionHorizontalTextAlignment");
            reasonEditor.SetBinding(Editor.PlaceholderProperty, Translate("StringReason"));
            formStack.Children.Add(reasonEditor);

            contentGrid.Children.Add(formStack);

            // Submit
            var submitButton = new Button
            {
                Margin = new Thickness(10d, 20d, 10d, 0d),
                HeightRequest = 44d,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            submitButton.SetBinding(Button.CommandProperty, "OnSubmitRequestCommand");
            Grid.SetRow(submitButton, 1);
            submitButton.SetBinding(Button.TextProperty, Translate("ButtonSubmit"));
            submitButton.Style = (Style)FindStaticResource("PrimaryActionButtonStyle");
            contentGrid.Children.Add(submitButton);

            scrollView.Content = contentGrid;
            rootGrid.Children.Add(scrollView);

            // Busy overlay
            syncIndicatorGrid = new Grid
            {
                StyleId = "syncIndicatorGrid",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            syncIndicatorGrid.SetBinding(IsVisibleProperty, "IsBusy");
            syncIndicatorGrid.SetDynamicResource(BackgroundColorProperty, "DialogsShimBackgroundColor");

            syncIndicator = new ActivityIndicator
            {
                StyleId = "syncIndicator",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            syncIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            syncIndicator.SetBinding(IsVisibleProperty, "IsBusy");
            syncIndicator.SetDynamicResource(ActivityIndicator.ColorProperty, "AccentColor");
            syncIndicatorGrid.Children.Add(syncIndicator);

            rootGrid.Children.Add(syncIndicatorGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Callers add a caption and a value label without setting a column, so both sit in column
        /// 0. Their opposite horizontal-options resources push the caption and the value to
        /// opposite ends of the rounded row.
        /// </summary>
        private Grid CreateFieldGrid()
        {
            var grid = new Grid
            {
                Padding = new Thickness(20d, 0d)
            };
            grid.SetDynamicResource(HeightRequestProperty, "EntryHeightRequest");
            grid.SetValue(UXDivers.Grial.Effects.CornerRadiusProperty, 22d);
            grid.SetDynamicResource(BackgroundColorProperty, "EntryAndEditorsBackgroundColor");
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            return grid;
        }

        private static Label CreateCaptionLabel(string translationKey)
        {
            var label = new Label
            {
                InputTransparent = true,
                Padding = new Thickness(0d, 10d, 0d, 0d),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The caption text is translated by key, while the value label's text is bound
            // directly to a view-model path.
            label.SetBinding(Label.TextProperty, Translate(translationKey));
            label.SetBinding(Label.FontSizeProperty, OrientationSize(15d, 18d));
            label.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            label.SetDynamicResource(Label.TextColorProperty, "PlaceholderColor");
            return label;
        }

        private static Label CreateValueLabel(string bindingPath)
        {
            var label = new Label
            {
                Padding = new Thickness(0d, 10d, 0d, 0d),
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            label.SetBinding(Label.TextProperty, bindingPath);
            label.SetBinding(Label.FontSizeProperty, OrientationSize(15d, 18d));
            label.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionInverseHorizontalOptions");
            return label;
        }

        private static Label CreatePickerCaptionLabel(string translationKey)
        {
            // The caption shares the picker's cell and lies on top of it, so InputTransparent lets
            // taps reach the picker underneath.
            var label = new Label
            {
                InputTransparent = true,
                Margin = new Thickness(10d, 0d),
                VerticalOptions = LayoutOptions.Center
            };
            label.SetBinding(Label.TextProperty, Translate(translationKey));
            label.SetBinding(Label.FontSizeProperty, OrientationSize(15d, 18d));
            label.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            label.SetDynamicResource(Label.TextColorProperty, "PlaceholderColor");
            return label;
        }

        private static BindingBase Translate(string key)
        {
            var extension = new TranslateExtension { Key = key };
            // ProvideValue gets a null service provider, and the returned binding is applied like
            // any other binding.
            return ((IMarkupExtension<Binding>)extension).ProvideValue(null);
        }

        private static BindingBase OrientationSize(double phone, double tablet)
        {
            // A phone gets the first size in either orientation and a tablet gets the second. For
            // example, OrientationSize(15, 18) gives 15 on any phone and 18 on any tablet.
            var extension = new OnOrientationDouble
            {
                PortraitPhone = phone,
                LandscapePhone = phone,
                PortraitTablet = tablet,
                LandscapeTablet = tablet
            };
            return ((IMarkupExtension<Binding>)extension).ProvideValue(null);
        }

        private object FindStaticResource(string key)
        {
            // The page dictionary is checked first, then application resources. The value is read
            // once, so unlike SetDynamicResource it does not follow later resource changes.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}

/*
 * Builds the push-notification form in code: a background image, a scroll view holding the form
 * and send button, then a busy shim added last so it covers both. Fields bind by path to the
 * binding context, and the plant, department and HR-code rows show only while IsPlant,
 * IsDepartment or IsEmployee is true. Helpers below build the repeated picker-and-caption rows and
 * turn Grial markup extensions into bindings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UXDivers.Grial;

namespace pelbeVo
{
    public partial class PushNotificationPage : ContentPage
    {
        private void InitializeComponent()
        {
            SetBinding(Page.TitleProperty, Translate("PageTitlePushNotifications"));
            SetDynamicResource(VisualElement.BackgroundColorProperty, "MainWrapperBackgroundColor");

            var rootGrid = new Grid();

            var backgroundImage = new Image();
            backgroundImage.Style = (Style)FindStaticResource("MainMenuBackgroundImageStyle");
            rootGrid.Children.Add(backgroundImage);

            var scrollView = new ScrollView();
            scrollView.SetValue(UXDivers.Grial.Effects.IgnoreIOSSafeAreaOnScrollViewProperty, IOSSafeArea.Bottom);

            var mainGrid = new Grid();
            mainGrid.RowSpacing = 0d;
            mainGrid.SetValue(UXDivers.Grial.Effects.ApplyIOSSafeAreaAsPaddingProperty, IOSSafeArea.Bottom);
            mainGrid.SetValue(UXDivers.Grial.Effects.IOSSafeAreaBottomSizeProperty, (double?)15d);
            mainGrid.Padding = new Thickness(20d);
            mainGrid.Style = (Style)FindStaticResource("ResponsiveLandscapeMarginStyle");
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var formLayout = new StackLayout();
            formLayout.Spacing = 20d;

            // Header: logo, caption and rule
            var headerLayout = new StackLayout();
            headerLayout.Spacing = 5d;
            headerLayout.Padding = new Thickness(10d);
            headerLayout.HorizontalOptions = LayoutOptions.FillAndExpand;

            var logoImage = new Image();
            logoImage.SetDynamicResource(Image.SourceProperty, "BSLogo");
            logoImage.VerticalOptions = LayoutOptions.Start;
            logoImage.HorizontalOptions = LayoutOptions.FillAndExpand;
            headerLayout.Children.Add(logoImage);

            var captionLabel = new Label();
            captionLabel.SetBinding(Label.TextProperty, Translate("StringSendNotificationToAllpelbeVoUser"));
            captionLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            captionLabel.HorizontalTextAlignment = TextAlignment.Center;
            captionLabel.SetBinding(Label.FontSizeProperty, OrientationFontSize());
            headerLayout.Children.Add(captionLabel);

            var ruleBox = new BoxView();
            ruleBox.SetDynamicResource(VisualElement.StyleProperty, "HorizontalRuleStyle");
            ruleBox.VerticalOptions = LayoutOptions.End;
            ruleBox.Margin = new Thickness(0d, 5d);
            ruleBox.SetDynamicResource(VisualElement.BackgroundColorProperty, "OverImageHighlightedColor");
            headerLayout.Children.Add(ruleBox);

            formLayout.Children.Add(headerLayout);

            // Title
            var titleEntry = new Entry();
            titleEntry.SetValue(EntryProperties.BorderStyleProperty, BorderStyle.RoundRect);
            titleEntry.SetValue(EntryProperties.BorderCornerRadiusProperty, 20f);
            titleEntry.SetValue(EntryProperties.HorizontalPaddingProperty, 20f);
            titleEntry.SetDynamicResource(Entry.HorizontalTextAlignmentProperty, "LayoutDirectionHorizontalTextAlignment");
            titleEntry.SetBinding(Entry.PlaceholderProperty, Translate("StringTitle"));
            titleEntry.VerticalOptions = LayoutOptions.Center;
            titleEntry.HorizontalOptions = LayoutOptions.FillAndExpand;
            titleEntry.SetBinding(Entry.TextProperty, new Binding("Title"));
            formLayout.Children.Add(titleEntry);

            // Description
            var descriptionEditor = new Editor();
            descriptionEditor.SetValue(EditorProperties.BorderStyleProperty, BorderStyle.RoundRect);
            descriptionEditor.SetValue(EditorProperties.BorderCornerRadiusProperty, 20f);
            descriptionEditor.SetValue(EditorProperties.HorizontalPaddingProperty, 10f);
            descriptionEditor.SetDynamicResource(EditorProperties.HorizontalTextAlignmentProperty, "LayoutDirectionHorizontalTextAlignment");
            descriptionEditor.SetBinding(Editor.PlaceholderProperty, Translate("StringDescription"));
            descriptionEditor.IsSpellCheckEnabled = true;
            descriptionEditor.IsTextPredictionEnabled = true;
            descriptionEditor.AutoSize = EditorAutoSizeOption.TextChanges;
            descriptionEditor.VerticalOptions = LayoutOptions.Center;
            descriptionEditor.HorizontalOptions = LayoutOptions.FillAndExpand;
            descriptionEditor.SetBinding(Editor.TextProperty, new Binding("Description"));
            formLayout.Children.Add(descriptionEditor);

            // Send to group
            var groupGrid = CreateFieldGrid();
            var groupPicker = CreateRoundPicker();
            groupPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("Groups"));
            groupPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedGroup"));
            groupGrid.Children.Add(groupPicker);
            groupGrid.Children.Add(CreateOverlayLabel("StringSendTo"));
            formLayout.Children.Add(groupGrid);

            // Plant
            var plantGrid = CreateFieldGrid();
            plantGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPlant"));
            var plantPicker = CreateRoundPicker();
            plantPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("Sites"));
            plantPicker.ItemDisplayBinding = new Binding("ShortNameEn");
            plantPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedSite"));
            plantGrid.Children.Add(plantPicker);
            plantGrid.Children.Add(CreateOverlayLabel("StringPlant"));
            formLayout.Children.Add(plantGrid);

            // Department
            var departmentGrid = CreateFieldGrid();
            departmentGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDepartment"));
            var departmentPicker = CreateRoundPicker();
            departmentPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("Departmnts"));
            departmentPicker.ItemDisplayBinding = new Binding("NameEn");
            departmentPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedDepartment"));
            departmentGrid.Children.Add(departmentPicker);
            departmentGrid.Children.Add(CreateOverlayLabel("StringDepartment"));
            formLayout.Children.Add(departmentGrid);

            // Employee HR code
            var employeeGrid = CreateFieldGrid();
            employeeGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmployee"));
            var hrCodeEntry = new Entry();
            hrCodeEntry.SetBinding(Entry.TextProperty, new Binding("HRCode"));
            hrCodeEntry.SetValue(EntryProperties.BorderStyleProperty, BorderStyle.RoundRect);
            hrCodeEntry.SetValue(EntryProperties.BorderCornerRadiusProperty, 20f);
            hrCodeEntry.SetValue(EntryProperties.HorizontalPaddingProperty, 20f);
            hrCodeEntry.MaxLength = 5;
            hrCodeEntry.Keyboard = Keyboard.Numeric;
            hrCodeEntry.SetDynamicResource(Entry.HorizontalTextAlignmentProperty, "LayoutDirectionInverseHorizontalTextAlignment");
            hrCodeEntry.VerticalOptions = LayoutOptions.Center;
            hrCodeEntry.HorizontalOptions = LayoutOptions.FillAndExpand;
            employeeGrid.Children.Add(hrCodeEntry);
            employeeGrid.Children.Add(CreateOverlayLabel("StringHrCode"));
            formLayout.Children.Add(employeeGrid);

            // Expiry date
            var expiryGrid = CreateFieldGrid();
            var expiryDatePicker = new DatePicker();
            expiryDatePicker.SetBinding(DatePicker.DateProperty, new Binding("ExpiryDate"));
            expiryDatePicker.HorizontalOptions = LayoutOptions.FillAndExpand;
            expiryDatePicker.SetDynamicResource(PickerProperties.HorizontalTextAlignmentProperty, "LayoutDirectionInverseHorizontalTextAlignment");
            expiryDatePicker.SetValue(PickerProperties.BorderStyleProperty, BorderStyle.RoundRect);
            expiryDatePicker.SetValue(PickerProperties.BorderCornerRadiusProperty, 20f);
            expiryDatePicker.SetValue(PickerProperties.HorizontalPaddingProperty, 20f);
            expiryDatePicker.Format = "dd-MM-yyyy";
            expiryGrid.Children.Add(expiryDatePicker);
            expiryGrid.Children.Add(CreateOverlayLabel("StringExpiryDate"));
            formLayout.Children.Add(expiryGrid);

            // Not a robot
            var robotGrid = new Grid();
            robotGrid.BackgroundColor = Color.Transparent;
            robotGrid.SetValue(UXDivers.Grial.Effects.CornerRadiusProperty, 20d);
            robotGrid.HeightRequest = 40d;
            robotGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            robotGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            robotGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var robotLabel = new Label();
            Grid.SetColumn(robotLabel, 0);
            robotLabel.SetBinding(Label.TextProperty, Translate("StringIamNotRobot"));
            robotLabel.InputTransparent = true;
            robotLabel.SetBinding(Label.FontSizeProperty, OrientationFontSize());
            robotLabel.Margin = new Thickness(10d, 0d);
            robotLabel.VerticalOptions = LayoutOptions.Center;
            robotLabel.VerticalTextAlignment = TextAlignment.Center;
            robotLabel.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            robotLabel.SetDynamicResource(Label.TextColorProperty, "BaseTextColor");
            robotGrid.Children.Add(robotLabel);

            var robotSwitch = new Switch();
            Grid.SetColumn(robotSwitch, 1);
            robotSwitch.VerticalOptions = LayoutOptions.Center;
            robotSwitch.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionInverseHorizontalOptions");
            robotSwitch.BackgroundColor = Color.Transparent;
            robotSwitch.SetBinding(Switch.IsToggledProperty, new Binding("IsNotRobot"));
            robotGrid.Children.Add(robotSwitch);

            formLayout.Children.Add(robotGrid);
            mainGrid.Children.Add(formLayout);

            // Send button
            var sendButton = new Button();
            sendButton.SetBinding(Button.CommandProperty, new Binding("OnSendNotificationCommand"));
            sendButton.Margin = new Thickness(10d, 20d, 10d, 0d);
            Grid.SetRow(sendButton, 1);
            sendButton.HeightRequest = 44d;
            sendButton.VerticalOptions = LayoutOptions.CenterAndExpand;
            sendButton.SetBinding(Button.TextProperty, Translate("ButtonSend"));
            sendButton.Style = (Style)FindStaticResource("PrimaryActionButtonStyle");
            mainGrid.Children.Add(sendButton);

            scrollView.Content = mainGrid;
            rootGrid.Children.Add(scrollView);

            // Busy overlay
            var busyGrid = new Grid();
            busyGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            busyGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "DialogsShimBackgroundColor");
            busyGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            busyGrid.VerticalOptions = LayoutOptions.FillAndExpand;

            var busyIndicator = new ActivityIndicator();
            busyIndicator.HorizontalOptions = LayoutOptions.Center;
            busyIndicator.VerticalOptions = LayoutOptions.Center;
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            busyIndicator.SetDynamicResource(ActivityIndicator.ColorProperty, "AccentColor");
            busyGrid.Children.Add(busyIndicator);

            rootGrid.Children.Add(busyGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// One auto row, so the control and its overlay label, both added without a row or column,
        /// share the same cell.
        /// </summary>
        private static Grid CreateFieldGrid()
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            return grid;
        }

        private static Picker CreateRoundPicker()
        {
            var picker = new Picker();
            picker.HorizontalOptions = LayoutOptions.FillAndExpand;
            picker.SetDynamicResource(PickerProperties.HorizontalTextAlignmentProperty, "LayoutDirectionInverseHorizontalTextAlignment");
            picker.SetValue(PickerProperties.BorderStyleProperty, BorderStyle.RoundRect);
            picker.SetValue(PickerProperties.BorderCornerRadiusProperty, 20f);
            picker.SetValue(PickerProperties.HorizontalPaddingProperty, 20f);
            return picker;
        }

        /// <summary>
        /// InputTransparent passes taps through to the control beneath, so the label can sit over
        /// it as a caption.
        /// </summary>
        private static Label CreateOverlayLabel(string key)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, Translate(key));
            label.InputTransparent = true;
            label.SetBinding(Label.FontSizeProperty, OrientationFontSize());
            label.Margin = new Thickness(10d, 0d);
            label.VerticalOptions = LayoutOptions.Center;
            label.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            label.SetDynamicResource(Label.TextColorProperty, "PlaceholderColor");
            return label;
        }

        private static BindingBase Translate(string key)
        {
            var translate = new TranslateExtension { Key = key };
            return ((IMarkupExtension<Binding>)translate).ProvideValue(null);
        }

        /// <summary>
        /// Font size depends on device type only: 15 on phones, 18 on tablets, in either
        /// orientation.
        /// </summary>
        private static BindingBase OrientationFontSize()
        {
            var fontSize = new OnOrientationDouble
            {
                PortraitPhone = 15d,
                LandscapePhone = 15d,
                PortraitTablet = 18d,
                LandscapeTablet = 18d
            };
            return ((IMarkupExtension<Binding>)fontSize).ProvideValue(null);
        }

        /// <summary>
        /// Page resources are checked before application resources; if neither has the key this
        /// returns null, and the Style casts then give a null style.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}

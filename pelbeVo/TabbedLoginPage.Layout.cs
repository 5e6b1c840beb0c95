/*
 * Builds the login page's visual tree in code: a fixed-height header above a tab control holding a
 * login form and a signup form, plus a close label whose tap runs OnCloseButtonClicked. Styles and
 * fonts are fetched through FindStaticResource, which checks the page's tab resources before the
 * application's. CreateFieldRow pairs an icon label with an entry for each form row.
 */
using System;
using System.Reflection;
using FFImageLoading.Forms;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabbedLoginPage : ContentPage
    {
        /// <summary>
        /// Resources is assigned first because every FindStaticResource call below reads it; a key
        /// missing from both dictionaries gives null, which the Style casts pass through as no
        /// style.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.SetAndLoadSource(
                new Uri("/Styles/TabControl/SimpleTabResources.xaml;assembly=pelbeVo", UriKind.RelativeOrAbsolute),
                "Styles/TabControl/SimpleTabResources.xaml",
                typeof(TabbedLoginPage).GetTypeInfo().Assembly,
                null);
            Resources = resources;

            NavigationPage.SetHasNavigationBar(this, false);
            Style = (Style)FindStaticResource("MainMenuOrModalBackgroundStyle");

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(145) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            // Header
            var headerGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, 0, 0, 10),
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var headerIcon = new Label
            {
                Margin = new Thickness(20, 0),
                FontSize = 74,
                Text = "\uE999",
                Style = (Style)FindStaticResource("FontIcon"),
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(headerIcon, 0);
            Grid.SetRowSpan(headerIcon, 3);
            headerIcon.SetDynamicResource(Label.TextColorProperty, "InverseTextColor");
            headerIcon.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            headerGrid.Children.Add(headerIcon);

            var welcomeLabel = new Label
            {
                FontSize = 22,
                Style = (Style)FindStaticResource("LabelBoldStyle"),
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(welcomeLabel, 1);
            Grid.SetColumn(welcomeLabel, 1);
            welcomeLabel.SetBinding(Label.TextProperty, Translate("StringWelcomeToGrial"));
            welcomeLabel.SetDynamicResource(Label.TextColorProperty, "InverseTextColor");
            welcomeLabel.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            headerGrid.Children.Add(welcomeLabel);

            var welcomeBackLabel = new Label
            {
                Text = "Welcome back",
                FontSize = 16,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(welcomeBackLabel, 2);
            Grid.SetColumn(welcomeBackLabel, 1);
            welcomeBackLabel.SetDynamicResource(Label.TextColorProperty, "InverseTextColor");
            welcomeBackLabel.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            headerGrid.Children.Add(welcomeBackLabel);

            rootGrid.Children.Add(headerGrid);

            // Tabs
            var tabsGrid = new Grid();
            Grid.SetRow(tabsGrid, 1);
            tabsGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "MainWrapperBackgroundColor");
            tabsGrid.SetValue(UXDivers.Grial.Effects.ApplyIOSSafeAreaAsPaddingProperty, IOSSafeArea.Bottom);

            var tabControl = new TabControl
            {
                Style = (Style)FindStaticResource("SimpleTabStyle")
            };
            tabControl.SetValue(TabControl.TabStripPlacementProperty, TabStripPlacement.Top);
            tabControl.SetDynamicResource(TabControl.TabStripBackgroundColorProperty, "BasePageColor");
            tabControl.SetDynamicResource(TabControl.TabContentBackgroundColorProperty, "MainWrapperBackgroundColor");

            // Login tab
            var loginTab = new TabItem();
            loginTab.SetValue(TabItem.IconTextProperty, "\uE92F");
            loginTab.SetValue(TabItem.TextProperty, "Login");

            var loginGrid = new Grid
            {
                Padding = new Thickness(20),
                Style = (Style)FindStaticResource("ResponsiveLandscapeMarginStyle")
            };
            loginGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            loginGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var loginFields = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Spacing = 20
            };
            Grid.SetRow(loginFields, 0);

            var loginEmailEntry = new Entry
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            loginEmailEntry.SetBinding(Entry.PlaceholderProperty, Translate("StringEmail"));
            loginFields.Children.Add(CreateFieldRow("\uE9AA", loginEmailEntry));

            var loginPasswordEntry = new Entry
            {
                IsPassword = true,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            loginPasswordEntry.SetBinding(Entry.PlaceholderProperty, Translate("StringPassword"));
            loginFields.Children.Add(CreateFieldRow("\uE98D", loginPasswordEntry));

            var rememberMeCheckbox = new Checkbox
            {
                Margin = new Thickness(0, 10, 0, 20)
            };
            rememberMeCheckbox.SetValue(Checkbox.IsCheckedProperty, true);
            rememberMeCheckbox.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
            rememberMeCheckbox.SetValue(ContentView.ContentProperty, new Label
            {
                Margin = new Thickness(10, 0),
                Text = "Remember me?",
                VerticalOptions = LayoutOptions.Center
            });
            loginFields.Children.Add(rememberMeCheckbox);

            loginGrid.Children.Add(loginFields);

            var loginActions = new StackLayout
            {
                Spacing = 14,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(loginActions, 1);
            loginActions.Children.Add(new Button
            {
                HeightRequest = 44,
                VerticalOptions = LayoutOptions.Center,
                Text = "Login",
                Style = (Style)FindStaticResource("PrimaryActionButtonStyle")
            });
            loginActions.Children.Add(new Button
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "Login with Google",
                Style = (Style)FindStaticResource("GoogleButtonStyle")
            });
            loginActions.Children.Add(new BoxView
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Fill,
                Style = (Style)FindStaticResource("Horizontal1ptLineStyle")
            });
            loginActions.Children.Add(new Label
            {
                Text = "Forgot your password?",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            });
            loginGrid.Children.Add(loginActions);

            loginTab.SetValue(TabItem.ContentProperty, new ScrollView { Content = loginGrid });
            tabControl.Tabs.Add(loginTab);

            // Signup tab
            var signupTab = new TabItem();
            signupTab.SetValue(TabItem.IconTextProperty, "\uE92F");
            signupTab.SetValue(TabItem.TextProperty, "Signup");

            var signupGrid = new Grid
            {
                Padding = new Thickness(20),
                Style = (Style)FindStaticResource("ResponsiveLandscapeMarginStyle")
            };
            signupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            signupGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var signupFields = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Spacing = 20
            };
            Grid.SetRow(signupFields, 0);

            signupFields.Children.Add(CreateFieldRow("\uE900", CreateEntry("Name")));
            signupFields.Children.Add(CreateFieldRow("\uE9AA", CreateEntry("Email")));
            var signupPasswordEntry = CreateEntry("Password");
            signupPasswordEntry.IsPassword = true;
            signupFields.Children.Add(CreateFieldRow("\uE98D", signupPasswordEntry));

            var countryCodeEntry = CreateEntry("+235");
            countryCodeEntry.WidthRequest = 80;
            var phoneRow = CreateFieldRow("\uE9CD", countryCodeEntry);
            phoneRow.Children.Add(CreateEntry("Phone"));
            signupFields.Children.Add(phoneRow);

            signupGrid.Children.Add(signupFields);

            var signupActions = new StackLayout
            {
                Spacing = 15,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 30, 0, 0)
            };
            Grid.SetRow(signupActions, 1);
            signupActions.Children.Add(new Button
            {
                HeightRequest = 44,
                VerticalOptions = LayoutOptions.Center,
                Text = "Sign Up",
                Style = (Style)FindStaticResource("PrimaryActionButtonStyle")
            });
            signupActions.Children.Add(new Button
            {
                HeightRequest = 44,
                VerticalOptions = LayoutOptions.Center,
                Text = "Sign in with Google",
                Style = (Style)FindStaticResource("GoogleButtonStyle")
            });
            signupGrid.Children.Add(signupActions);

            signupTab.SetValue(TabItem.ContentProperty, new ScrollView { Content = signupGrid });
            tabControl.Tabs.Add(signupTab);

            tabsGrid.Children.Add(tabControl);
            rootGrid.Children.Add(tabsGrid);

            // Close button
            var closeLabel = new Label
            {
                Style = (Style)FindStaticResource("IconCloseLabelStyle")
            };
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnCloseButtonClicked;
            closeLabel.GestureRecognizers.Add(closeTap);
            rootGrid.Children.Add(closeLabel);

            Content = rootGrid;
        }

        /// <summary>
        /// The row is returned so callers can append more views; the phone row adds a second entry
        /// after the country-code field.
        /// </summary>
        private StackLayout CreateFieldRow(string icon, View field)
        {
            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 14
            };

            var iconLabel = new Label
            {
                FontSize = 24,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Text = icon,
                FontFamily = (string)FindStaticResource("IconsFontFamily")
            };
            iconLabel.SetDynamicResource(Label.TextColorProperty, "BaseTextColor");

            row.Children.Add(iconLabel);
            row.Children.Add(field);
            return row;
        }

        private static Entry CreateEntry(string placeholder)
        {
            return new Entry
            {
                Placeholder = placeholder,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
        }

        private static BindingBase Translate(string key)
        {
            return ((IMarkupExtension<Binding>)new TranslateExtension { Key = key }).ProvideValue(null);
        }

        private object FindStaticResource(string key)
        {
            // Page resources win, so a key defined in both dictionaries resolves to the page's
            // value.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}

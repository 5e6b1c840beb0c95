/*
 * Builds the article page in code. As scroll goes from zero to the header image's height, the
 * image fades and shifts down, and the title block shrinks to 0.85.
 */
using System;
using FFImageLoading.Forms;
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace pelbeVo
{
    public partial class ParallaxHeaderArticlePage : ContentPage
    {
        private void InitializeComponent()
        {
            scroll = new ScrollViewScrollBehavior();
            img = new CachedImage();

            var scrollView = new ScrollView();
            var mainGrid = new Grid { RowSpacing = 0 };
            var contentLayout = new StackLayout();

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("scroll", scroll);
            nameScope.RegisterName("img", img);
            if (img.StyleId == null)
                img.StyleId = "img";

            SetDynamicResource(BackgroundColorProperty, "BasePageColor");
            SetBinding(TitleProperty, ((IMarkupExtension<Binding>)new TranslateExtension { Key = "PageTitleParallaxHeaderArticle" })
                .ProvideValue(CreateServiceProvider(this, TitleProperty)));

            scrollView.Behaviors.Add(scroll);

            var headerRow = new RowDefinition();
            var headerHeight = new OnOrientationDouble { Portrait = 375d, Landscape = 220d };
            headerRow.SetBinding(RowDefinition.HeightProperty, ((IMarkupExtension<Binding>)headerHeight)
                .ProvideValue(CreateServiceProvider(headerRow, RowDefinition.HeightProperty)));
            mainGrid.RowDefinitions.Add(headerRow);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(84) });

            // Header image
            var imageContainer = new Grid { BackgroundColor = Color.Black, IsClippedToBounds = true };
            Grid.SetRow(imageContainer, 0);

            img.Aspect = Aspect.AspectFill;
            img.SetBinding(CachedImage.SourceProperty, "Article.BackgroundImage");

            var imageOpacity = new AnimatedOpacity();
            imageOpacity.SetValue(AnimatedIntervalBaseBehavior.EasingProperty, EasingType.CubicInOut);
            imageOpacity.SetBinding(AnimatedBaseBehavior.ProgressProperty, new Binding("AbsoluteScrollY", source: scroll));
            imageOpacity.SetValue(AnimatedIntervalBaseBehavior.ProgressStartProperty, 0d);
            imageOpacity.SetBinding(AnimatedIntervalBaseBehavior.ProgressEndProperty, new Binding("Height", source: img));
            imageOpacity.SetValue(AnimatedDouble.StartProperty, 1d);
            imageOpacity.SetValue(AnimatedDouble.EndProperty, 0d);
            img.Behaviors.Add(imageOpacity);

            var imageTranslation = new AnimatedTranslationY();
            imageTranslation.SetValue(AnimatedIntervalBaseBehavior.EasingProperty, EasingType.CubicOut);
            imageTranslation.SetBinding(AnimatedBaseBehavior.ProgressProperty, new Binding("AbsoluteScrollY", source: scroll));
            imageTranslation.SetValue(AnimatedIntervalBaseBehavior.ProgressStartProperty, 0d);
            imageTranslation.SetBinding(AnimatedIntervalBaseBehavior.ProgressEndProperty, new Binding("Height", source: img));
            imageTranslation.SetValue(AnimatedDouble.MultiplyValueProperty, 0.5);
            imageTranslation.SetValue(AnimatedDouble.StartProperty, 0d);
            imageTranslation.SetBinding(AnimatedDouble.EndProperty, new Binding("Height", source: img));
            img.Behaviors.Add(imageTranslation);

            imageContainer.Children.Add(img);
            mainGrid.Children.Add(imageContainer);

            // Header information over the image
            var headerInfo = new Grid
            {
                RowSpacing = 0,
                Padding = new Thickness(20, 0, 20, 5),
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(headerInfo, 0);
            headerInfo.SetValue(UXDivers.Grial.Effects.ApplyIOSSafeAreaAsPaddingProperty, IOSSafeArea.Left | IOSSafeArea.Right);
            headerInfo.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            headerInfo.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            headerInfo.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var headerScale = new AnimatedScale();
            headerScale.SetValue(AnimatedIntervalBaseBehavior.EasingProperty, EasingType.CubicInOut);
            headerScale.SetBinding(AnimatedBaseBehavior.ProgressProperty, new Binding("AbsoluteScrollY", source: scroll));
            headerScale.SetValue(AnimatedIntervalBaseBehavior.ProgressStartProperty, 0d);
            headerScale.SetBinding(AnimatedIntervalBaseBehavior.ProgressEndProperty, new Binding("Height", source: img));
            headerScale.SetValue(AnimatedDouble.StartProperty, 1d);
            headerScale.SetValue(AnimatedDouble.EndProperty, 0.85);
            headerInfo.Behaviors.Add(headerScale);

            var whenLabel = new Label { FontSize = 12, VerticalOptions = LayoutOptions.End };
            Grid.SetRow(whenLabel, 0);
            whenLabel.SetBinding(Label.TextProperty, "Article.When");
            whenLabel.SetDynamicResource(Label.TextColorProperty, "OverImageTextColor");
            headerInfo.Children.Add(whenLabel);

            var titleLabel = new Label();
            Grid.SetRow(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, "Article.Title");
            titleLabel.Style = (Style)GetStaticResource("LabelBoldStyle", titleLabel, VisualElement.StyleProperty);
            titleLabel.FontSize = 26;
            titleLabel.VerticalOptions = LayoutOptions.Center;
            titleLabel.SetDynamicResource(Label.TextColorProperty, "OverImageTextColor");
            headerInfo.Children.Add(titleLabel);

            var sectionLabel = new Label { FontSize = 16, VerticalOptions = LayoutOptions.Start };
            Grid.SetRow(sectionLabel, 2);
            sectionLabel.SetBinding(Label.TextProperty, "Article.Section");
            sectionLabel.SetDynamicResource(Label.TextColorProperty, "OverImageTextColor");
            headerInfo.Children.Add(sectionLabel);

            var statsLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetRow(statsLayout, 2);
            statsLayout.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionInverseHorizontalOptions");

            var likesLabel = new Label
            {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            likesLabel.SetBinding(Label.TextProperty, "Article.Likes");
            likesLabel.SetDynamicResource(Label.TextColorProperty, "OverImageTextColor");
            statsLayout.Children.Add(likesLabel);

            var likesIcon = new Label
            {
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uE97D"
            };
            likesIcon.FontFamily = (string)GetStaticResource("IconsFontFamily", likesIcon, Label.FontFamilyProperty);
            likesIcon.SetDynamicResource(Label.TextColorProperty, "OverImageTextColor");
            statsLayout.Children.Add(likesIcon);

            var followersLabel = new Label
            {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            followersLabel.SetBinding(Label.TextProperty, "Article.Followers");
            followersLabel.SetDynamicResource(Label.TextColorProperty, "OverImageTextColor");
            statsLayout.Children.Add(followersLabel);

            var followersIcon = new Label
            {
                FontSize = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uE9B0"
            };
            followersIcon.FontFamily = (string)GetStaticResource("IconsFontFamily", followersIcon, Label.FontFamilyProperty);
            followersIcon.SetDynamicResource(Label.TextColorProperty, "OverImageTextColor");
            statsLayout.Children.Add(followersIcon);

            headerInfo.Children.Add(statsLayout);
            mainGrid.Children.Add(headerInfo);

            // Article content
            Grid.SetRow(contentLayout, 1);
            contentLayout.Spacing = 20;
            contentLayout.Padding = new Thickness(20);
            contentLayout.SetValue(UXDivers.Grial.Effects.ApplyIOSSafeAreaAsPaddingProperty, IOSSafeArea.Left | IOSSafeArea.Right);

            var firstBodyLabel = new Label();
            firstBodyLabel.SetBinding(Label.TextProperty, "Article.Body");
            contentLayout.Children.Add(firstBodyLabel);

            var relatedRepeater = new Repeater { HeightRequest = 90 };
            relatedRepeater.SetBinding(Repeater.ItemsSourceProperty, "Related");
            relatedRepeater.SetValue(Repeater.OrientationProperty, RepeaterOrientation.Horizontal);
            relatedRepeater.SetValue(Repeater.SpacingProperty, 15d);
            relatedRepeater.HorizontalOptions = (LayoutOptions)GetStaticResource("LayoutDirectionHorizontalOptions", relatedRepeater, View.HorizontalOptionsProperty);
            relatedRepeater.VerticalOptions = LayoutOptions.Center;
            relatedRepeater.SetValue(Repeater.ScrollPaddingProperty, new Thickness(0));
            relatedRepeater.SetValue(Repeater.ScrollBarVisibilityProperty, ScrollBarVisibility.Never);
            relatedRepeater.SetValue(Repeater.ItemSizeProperty, (double)new OnIdiom<double> { Phone = 120d, Tablet = 180d });

            var relatedTemplate = new DataTemplate();
            var relatedTemplateLoader = new GalleryTemplateLoader
            {
                parentValues = new object[] { relatedTemplate, relatedRepeater, contentLayout, mainGrid, scrollView, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)relatedTemplate).LoadTemplate = relatedTemplateLoader.LoadDataTemplate;
            relatedRepeater.SetValue(Repeater.ItemTemplateProperty, relatedTemplate);
            contentLayout.Children.Add(relatedRepeater);

            var secondBodyLabel = new Label();
            secondBodyLabel.SetBinding(Label.TextProperty, "Article.Body");
            contentLayout.Children.Add(secondBodyLabel);

            var cardsGrid = new GridView
            {
                ColumnSpacing = 10,
                RowSpacing = 0,
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            cardsGrid.SetValue(GridView.ColumnCountProperty, 3);
            cardsGrid.SetBinding(GridView.ItemsSourceProperty, "Cards");

            var cardTemplate = new DataTemplate();
            var cardTemplateLoader = new CardTemplateLoader
            {
                parentValues = new object[] { cardTemplate, cardsGrid, contentLayout, mainGrid, scrollView, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)cardTemplate).LoadTemplate = cardTemplateLoader.LoadDataTemplate;
            cardsGrid.SetValue(GridView.ItemTemplateProperty, cardTemplate);
            contentLayout.Children.Add(cardsGrid);

            var thirdBodyLabel = new Label();
            thirdBodyLabel.SetBinding(Label.TextProperty, "Article.Body");
            contentLayout.Children.Add(thirdBodyLabel);

            // Author
            var authorGrid = new Grid
            {
                RowSpacing = 0,
                Margin = new Thickness(-20, 0, -20, 0),
                ColumnSpacing = 10
            };
            authorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            authorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            authorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            authorGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            authorGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            var authorBackground = new BoxView();
            authorBackground.SetDynamicResource(VisualElement.BackgroundColorProperty, "MainWrapperBackgroundColor");
            Grid.SetRowSpan(authorBackground, 2);
            Grid.SetColumnSpan(authorBackground, 3);
            authorGrid.Children.Add(authorBackground);

            var avatarImage = new CircleCachedImage
            {
                Margin = new Thickness(0, 0),
                HeightRequest = 40,
                WidthRequest = 40,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(avatarImage, 0);
            Grid.SetColumn(avatarImage, 0);
            Grid.SetRowSpan(avatarImage, 2);
            avatarImage.SetBinding(CachedImage.SourceProperty, "Article.Avatar");
            avatarImage.Style = (Style)GetStaticResource("Avatar", avatarImage, VisualElement.StyleProperty);
            authorGrid.Children.Add(avatarImage);

            var authorLabel = new Label { VerticalOptions = LayoutOptions.End };
            Grid.SetRow(authorLabel, 0);
            Grid.SetColumn(authorLabel, 1);
            authorLabel.SetBinding(Label.TextProperty, "Article.QuoteAuthor");
            authorLabel.Style = (Style)GetStaticResource("LabelBoldStyle", authorLabel, VisualElement.StyleProperty);
            authorGrid.Children.Add(authorLabel);

            var authorStats = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(authorStats, 1);
            Grid.SetColumn(authorStats, 1);
            authorStats.HorizontalOptions = (LayoutOptions)GetStaticResource("LayoutDirectionHorizontalOptions", authorStats, View.HorizontalOptionsProperty);

            var authorLikesIcon = new Label
            {
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uE97D"
            };
            authorLikesIcon.FontFamily = (string)GetStaticResource("IconsFontFamily", authorLikesIcon, Label.FontFamilyProperty);
            authorLikesIcon.SetDynamicResource(Label.TextColorProperty, "AccentColor");
            authorStats.Children.Add(authorLikesIcon);

            var authorLikesLabel = new Label { Text = "420", VerticalOptions = LayoutOptions.Center };
            authorStats.Children.Add(authorLikesLabel);

            var authorLocationIcon = new Label
            {
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uE9AC"
            };
            authorLocationIcon.FontFamily = (string)GetStaticResource("IconsFontFamily", authorLocationIcon, Label.FontFamilyProperty);
            authorLocationIcon.SetDynamicResource(Label.TextColorProperty, "AccentColor");
            authorStats.Children.Add(authorLocationIcon);

            var authorLocationLabel = new Label { Text = "Uruguay", VerticalOptions = LayoutOptions.Center };
            authorStats.Children.Add(authorLocationLabel);

            authorGrid.Children.Add(authorStats);

            var roleTag = new Tag();
            Grid.SetRow(roleTag, 0);
            Grid.SetRowSpan(roleTag, 2);
            Grid.SetColumn(roleTag, 2);
            roleTag.SetValue(Tag.TextProperty, "ADMIN");
            roleTag.SetDynamicResource(Tag.TextColorProperty, "OverImageTextColor");
            roleTag.SetDynamicResource(VisualElement.BackgroundColorProperty, "ComplementColor");
            roleTag.SetValue(View.MarginProperty, new Thickness(20, 0));
            roleTag.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(15, 1));
            roleTag.SetValue(Tag.CornerRadiusProperty, 7d);
            roleTag.SetValue(VisualElement.HeightRequestProperty, 14d);
            roleTag.SetValue(Tag.FontSizeProperty, 10d);
            roleTag.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            authorGrid.Children.Add(roleTag);

            contentLayout.Children.Add(authorGrid);

            // Comments
            var commentsCountLabel = new Label();
            commentsCountLabel.SetBinding(Label.TextProperty, new Binding("Comments.Count", stringFormat: "{0:F0} Comments"));
            commentsCountLabel.Style = (Style)GetStaticResource("LabelBoldStyle", commentsCountLabel, VisualElement.StyleProperty);
            commentsCountLabel.VerticalOptions = LayoutOptions.Center;
            contentLayout.Children.Add(commentsCountLabel);

            var commentsList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                Margin = new Thickness(-20, 0),
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = false,
                TranslationY = -2,
                RowHeight = 90
            };
            commentsList.SetBinding(ListView.ItemsSourceProperty, "Comments");
            commentsList.SetDynamicResource(VisualElement.BackgroundColorProperty, "BasePageColor");

            var commentTemplate = new DataTemplate();
            var commentTemplateLoader = new CommentTemplateLoader
            {
                parentValues = new object[] { commentTemplate, commentsList, contentLayout, mainGrid, scrollView, this },
                root = this
            };
            ((Xamarin.Forms.Internals.IDataTemplate)commentTemplate).LoadTemplate = commentTemplateLoader.LoadDataTemplate;
            commentsList.ItemTemplate = commentTemplate;
            contentLayout.Children.Add(commentsList);

            mainGrid.Children.Add(contentLayout);

            // Add comment button
            var addCommentButton = new Button
            {
                Margin = new Thickness(20, 0),
                HeightRequest = 44,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(addCommentButton, 2);
            addCommentButton.Clicked += OnPrimaryActionButtonClicked;
            addCommentButton.SetBinding(Button.TextProperty, ((IMarkupExtension<Binding>)new TranslateExtension { Key = "ButtonAddComment" })
                .ProvideValue(CreateServiceProvider(addCommentButton, Button.TextProperty)));
            addCommentButton.Style = (Style)GetStaticResource("PrimaryActionButtonStyle", addCommentButton, VisualElement.StyleProperty);

            var buttonWidth = new OnOrientationDouble { LandscapePhone = 200d, LandscapeTablet = 400d };
            addCommentButton.SetBinding(VisualElement.WidthRequestProperty, ((IMarkupExtension<Binding>)buttonWidth)
                .ProvideValue(CreateServiceProvider(addCommentButton, VisualElement.WidthRequestProperty)));

            var buttonHorizontalOptions = new OnOrientationLayoutOptions
            {
                PortraitPhone = LayoutOptions.Fill,
                LandscapePhone = LayoutOptions.Center,
                PortraitTablet = LayoutOptions.Fill,
                LandscapeTablet = LayoutOptions.Center
            };
            addCommentButton.SetBinding(View.HorizontalOptionsProperty, ((IMarkupExtension<Binding>)buttonHorizontalOptions)
                .ProvideValue(CreateServiceProvider(addCommentButton, View.HorizontalOptionsProperty)));

            mainGrid.Children.Add(addCommentButton);

            scrollView.Content = mainGrid;
            Content = scrollView;
        }

        private IServiceProvider CreateServiceProvider(object target, object targetProperty)
        {
            var serviceProvider = new XamlServiceProvider();
            // The page follows the target so that markup extensions can reach the page's
            // resources.
            serviceProvider.Add(typeof(IProvideValueTarget),
                new SimpleValueTargetProvider(new[] { target, this }, targetProperty, Xamarin.Forms.Internals.NameScope.GetNameScope(this)));
            return serviceProvider;
        }

        private object GetStaticResource(string key, object target, BindableProperty property)
        {
            // The value is read once here, while SetDynamicResource calls keep following later
            // resource changes.
            return new StaticResourceExtension { Key = key }.ProvideValue(CreateServiceProvider(target, property));
        }
    }
}

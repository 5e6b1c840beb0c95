/*
 * Builds the checkout page's visual tree in code: a two-row root grid holding a scrolling stack of
 * cards (product detail, shipping options, total, shipping address, payment method) and a footer
 * with the confirm button. Every card and the confirm button start fully transparent. A storyboard
 * kept in the page resources and started by an Appearing trigger fades them in, each with a longer
 * duration than the one before. Most text comes either from translation bindings or from bindings
 * to the BindingContext properties ShippingOptions, OptionSelected, Total, ShippingAddress and
 * PaymentMethod. Small static helpers register names, create fade animations and translation
 * bindings, and look up static resources in the page dictionary first and the application
 * dictionary second.
 */
using System;
using UXDivers.Grial;
using Xamanimation;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
	public partial class CheckoutPage : ContentPage
	{
		/// <summary>
		/// Everything is created up front and then configured, so elements referenced by several
		/// parts of the page (cards used by the storyboard, ancestors passed to the template
		/// loaders) already exist when those parts are wired.
		/// </summary>
		private void InitializeComponent ()
		{
			var rootGrid = new Grid ();
			var navigationBar = new GrialNavigationBar ();
			var contentGrid = new Grid ();
			var curvedMask = new CurvedMask ();
			var backgroundBox = new BoxView ();
			var scrollView = new ScrollView ();
			var cardsStack = new StackLayout ();

			var detailCard = new CardView ();
			var productTemplate = new ProductPurchaseCardTemplate ();

			var optionsCard = new CardView ();
			var optionsRepeater = new Repeater ();
			var itemTemplate = new DataTemplate ();
			var selectedItemTemplate = new DataTemplate ();

			var totalCard = new CardView ();
			var totalCaptionLabel = new Label ();
			var totalValueLabel = new Label ();

			var addressCard = new CardView ();
			var addressIconLabel = new Label ();
			var addressTitleLabel = new Label ();
			var addressEditButton = new Button ();
			var addressValueLabel = new Label ();

			var paymentCard = new CardView ();
			var paymentIconLabel = new Label ();
			var paymentTitleLabel = new Label ();
			var paymentEditButton = new Button ();
			var paymentValueLabel = new Label ();

			var footerGrid = new Grid ();
			var gradientMask = new BoxView ();
			var confirmButton = new Button ();

			// Reuses a name scope already attached to the page if there is one, so names
			// registered elsewhere are kept rather than replaced.
			var nameScope = NameScope.GetNameScope (this) ?? new NameScope ();
			NameScope.SetNameScope (this, nameScope);
			RegisterElementName (nameScope, "detail", detailCard);
			RegisterElementName (nameScope, "options", optionsCard);
			RegisterElementName (nameScope, "ShippingOptionsRepeater", optionsRepeater);
			RegisterElementName (nameScope, "total", totalCard);
			RegisterElementName (nameScope, "address", addressCard);
			RegisterElementName (nameScope, "payment", paymentCard);
			RegisterElementName (nameScope, "confirm", confirmButton);
			// Stores the created elements in the page's named fields so that other page code can
			// reach them directly without looking them up by name.
			detail = detailCard;
			options = optionsCard;
			ShippingOptionsRepeater = optionsRepeater;
			total = totalCard;
			address = addressCard;
			payment = paymentCard;
			confirm = confirmButton;

			// Durations run from 100 to 600 in steps of 100, so the cards appear top to bottom one
			// after another, and the confirm button appears last.
			var storyBoard = new StoryBoard ();
			storyBoard.Animations.Add (CreateFadeIn (detailCard, "100"));
			storyBoard.Animations.Add (CreateFadeIn (optionsCard, "200"));
			storyBoard.Animations.Add (CreateFadeIn (totalCard, "300"));
			storyBoard.Animations.Add (CreateFadeIn (addressCard, "400"));
			storyBoard.Animations.Add (CreateFadeIn (paymentCard, "500"));
			storyBoard.Animations.Add (CreateFadeIn (confirmButton, "600"));
			// Replaces the page's resource dictionary with one holding only "Anim"; every other
			// key passed to FindStaticResource therefore falls through to the application
			// resources.
			var resources = new ResourceDictionary ();
			resources.Add ("Anim", storyBoard);
			Resources = resources;

			SetBinding (Page.TitleProperty, Translate ("PageTitleCheckout"));

			// Must come after Resources is assigned; otherwise FindStaticResource("Anim") finds
			// nothing and the cast passes null as the animation, leaving the cards at opacity 0.
			var appearingTrigger = new EventTrigger { Event = "Appearing" };
			appearingTrigger.Actions.Add (new BeginAnimation { Animation = (AnimationBase)FindStaticResource ("Anim") });
			Triggers.Add (appearingTrigger);

			// Row 0 takes the remaining height and row 1 sizes to the footer; the navigation bar
			// sits in row 0 by default.
			rootGrid.RowSpacing = 0;
			rootGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Star });
			rootGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

			navigationBar.SetValue (GrialNavigationBar.UseNavigationPageBarBackgroundColorProperty, true);
			navigationBar.SetValue (GrialNavigationBar.UseNavigationPageBarBackgroundGradientProperty, true);
			rootGrid.Children.Add (navigationBar);

			// The content grid spans both root rows, so the scrolling cards run behind the footer
			// instead of stopping above it.
			Grid.SetRowSpan (contentGrid, 2);
			contentGrid.RowSpacing = 0;
			// The fixed 95-unit top row holds the curved mask, and the star row below it is filled
			// with the plain background box in the same colour.
			contentGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (95) });
			contentGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Star });

			curvedMask.SetDynamicResource (CurvedMask.MaskColorProperty, "MainWrapperBackgroundColor");
			contentGrid.Children.Add (curvedMask);

			Grid.SetRow (backgroundBox, 1);
			backgroundBox.SetDynamicResource (VisualElement.BackgroundColorProperty, "MainWrapperBackgroundColor");
			contentGrid.Children.Add (backgroundBox);

			Grid.SetRowSpan (scrollView, 2);
			// The 80-unit bottom padding lets the last card scroll up past the footer, which
			// overlaps row 1 of the content area.
			scrollView.Padding = new Thickness (0, 0, 0, 80);

			cardsStack.Style = (Style)FindStaticResource ("ResponsiveLandscapeMarginStyle");
			cardsStack.Padding = new Thickness (20);
			cardsStack.Spacing = 16;

			// Starts invisible; only the "Anim" storyboard raises its opacity.
			detailCard.Opacity = 0;
			detailCard.Children.Add (productTemplate);
			cardsStack.Children.Add (detailCard);

			optionsCard.Opacity = 0;
			optionsRepeater.SetDynamicResource (VisualElement.BackgroundColorProperty, "BasePageColor");
			optionsRepeater.Margin = new Thickness (18, 20);
			optionsRepeater.SetValue (Repeater.ScrollPaddingProperty, new Thickness (0));
			optionsRepeater.SetBinding (Repeater.ItemsSourceProperty, new Binding ("ShippingOptions"));
			optionsRepeater.SetValue (Repeater.ScrollBarVisibilityProperty, ScrollBarVisibility.Never);
			optionsRepeater.SetValue (Repeater.SpacingProperty, 0d);
			// Single selection with the first item chosen at start, so a shipping option is
			// selected as soon as items are loaded.
			optionsRepeater.SetValue (Repeater.SelectionModeProperty, RepeaterSelectionMode.Single);
			optionsRepeater.SetValue (Repeater.InitialSelectionProperty, RepeaterInitialSelection.First);
			optionsRepeater.SetValue (Repeater.OrientationProperty, RepeaterOrientation.Horizontal);
			optionsRepeater.SetValue (Repeater.ItemSizeProperty, 36d);
			// TwoWay makes a tap in the repeater write the chosen item back to OptionSelected, and
			// a change to OptionSelected move the selection.
			optionsRepeater.SetBinding (Repeater.SelectedItemProperty, new Binding ("OptionSelected", BindingMode.TwoWay));

			var itemTemplateLoader = new CheckoutPage.OptionTemplateLoader ();
			// The ancestor chain runs from the template itself up to the page, innermost first,
			// and is handed to the loader together with the page as root.
			itemTemplateLoader.parentValues = new object[] { itemTemplate, optionsRepeater, optionsCard, cardsStack, scrollView, contentGrid, rootGrid, this };
			itemTemplateLoader.root = this;
			((IDataTemplate)itemTemplate).LoadTemplate = new Func<object> (itemTemplateLoader.LoadDataTemplate);
			// The repeater calls the template's LoadTemplate delegate (the loader's
			// LoadDataTemplate) each time it needs a view for an unselected item.
			optionsRepeater.SetValue (Repeater.ItemTemplateProperty, itemTemplate);

			var selectedItemTemplateLoader = new CheckoutPage.SelectedOptionTemplateLoader ();
			selectedItemTemplateLoader.parentValues = new object[] { selectedItemTemplate, optionsRepeater, optionsCard, cardsStack, scrollView, contentGrid, rootGrid, this };
			selectedItemTemplateLoader.root = this;
			((IDataTemplate)selectedItemTemplate).LoadTemplate = new Func<object> (selectedItemTemplateLoader.LoadDataTemplate);
			// The selected item is shown with this second template, which is wired the same way
			// through its own loader.
			optionsRepeater.SetValue (Repeater.SelectedItemTemplateProperty, selectedItemTemplate);

			optionsCard.Children.Add (optionsRepeater);
			cardsStack.Children.Add (optionsCard);

			totalCard.Opacity = 0;
			totalCard.Padding = new Thickness (24);

			totalCaptionLabel.SetBinding (Label.TextProperty, Translate ("StringTotal"));
			totalCaptionLabel.SetDynamicResource (Label.TextColorProperty, "AccentColor");
			totalCaptionLabel.FontSize = 20;
			totalCaptionLabel.SetDynamicResource (View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
			totalCard.Children.Add (totalCaptionLabel);

			// The caption and the value take opposite horizontal options from the resources, so
			// they sit at opposite edges in either layout direction.
			totalValueLabel.SetDynamicResource (View.HorizontalOptionsProperty, "LayoutDirectionInverseHorizontalOptions");
			// With the format "0.##" a Total of 12.5 shows "$ 12.5", 12 shows "$ 12", and 3.456 is
			// rounded to "$ 3.46".
			totalValueLabel.SetBinding (Label.TextProperty, new Binding ("Total", stringFormat: "$ {0:0.##}"));
			totalValueLabel.SetDynamicResource (Label.TextColorProperty, "AccentColor");
			totalValueLabel.FontSize = 24;
			totalValueLabel.Style = (Style)FindStaticResource ("LabelBoldStyle");
			totalCard.Children.Add (totalValueLabel);
			cardsStack.Children.Add (totalCard);

			addressCard.Opacity = 0;
			addressCard.Padding = new Thickness (24);
			addressCard.ColumnSpacing = 12;
			// Three columns: the icon at its natural width, the title filling the rest, and a
			// fixed 70-unit column for the Edit button. The rows are a 30-unit header and a value
			// row sized to its content.
			addressCard.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			addressCard.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			addressCard.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (70) });
			addressCard.RowDefinitions.Add (new RowDefinition { Height = new GridLength (30) });
			addressCard.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

			Grid.SetRow (addressIconLabel, 0);
			Grid.SetColumn (addressIconLabel, 0);
			addressIconLabel.Text = "\uEA18";
			addressIconLabel.FontSize = 24;
			addressIconLabel.Style = (Style)FindStaticResource ("FontIcon");
			addressIconLabel.VerticalOptions = LayoutOptions.Center;
			addressCard.Children.Add (addressIconLabel);

			Grid.SetRow (addressTitleLabel, 0);
			Grid.SetColumn (addressTitleLabel, 1);
			addressTitleLabel.Style = (Style)FindStaticResource ("LabelBoldStyle");
			addressTitleLabel.SetBinding (Label.TextProperty, Translate ("ShippingAddress"));
			addressTitleLabel.VerticalOptions = LayoutOptions.Center;
			addressCard.Children.Add (addressTitleLabel);

			Grid.SetRow (addressEditButton, 0);
			Grid.SetColumn (addressEditButton, 2);
			addressEditButton.SetBinding (Button.TextProperty, Translate ("StringEdit"));
			addressEditButton.SetDynamicResource (Button.TextColorProperty, "ComplementColor");
			addressEditButton.BackgroundColor = Color.Transparent;
			addressEditButton.VerticalOptions = LayoutOptions.Center;
			addressEditButton.Padding = new Thickness (0);
			addressCard.Children.Add (addressEditButton);

			Grid.SetRow (addressValueLabel, 1);
			Grid.SetColumn (addressValueLabel, 0);
			// Spanning only columns 0 and 1 keeps the address text out of the Edit button's
			// column.
			Grid.SetColumnSpan (addressValueLabel, 2);
			addressValueLabel.SetBinding (Label.TextProperty, new Binding ("ShippingAddress"));
			addressCard.Children.Add (addressValueLabel);
			cardsStack.Children.Add (addressCard);

			// Uses the same grid layout as the address card, with the same column widths, header
			// height and spans.
			paymentCard.Opacity = 0;
			paymentCard.Padding = new Thickness (24);
			paymentCard.ColumnSpacing = 12;
			paymentCard.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });
			paymentCard.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			paymentCard.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (70) });
			paymentCard.RowDefinitions.Add (new RowDefinition { Height = new GridLength (30) });
			paymentCard.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

			Grid.SetRow (paymentIconLabel, 0);
			Grid.SetColumn (paymentIconLabel, 0);
			paymentIconLabel.Text = "\uE935";
			paymentIconLabel.FontSize = 24;
			paymentIconLabel.Style = (Style)FindStaticResource ("FontIcon");
			paymentIconLabel.VerticalOptions = LayoutOptions.Center;
			paymentCard.Children.Add (paymentIconLabel);

			Grid.SetRow (paymentTitleLabel, 0);
			Grid.SetColumn (paymentTitleLabel, 1);
			paymentTitleLabel.Style = (Style)FindStaticResource ("LabelBoldStyle");
			paymentTitleLabel.SetBinding (Label.TextProperty, Translate ("PaymentMethod"));
			paymentTitleLabel.VerticalOptions = LayoutOptions.Center;
			paymentCard.Children.Add (paymentTitleLabel);

			Grid.SetRow (paymentEditButton, 0);
			Grid.SetColumn (paymentEditButton, 2);
			paymentEditButton.Text = "Edit";
			paymentEditButton.SetDynamicResource (Button.TextColorProperty, "ComplementColor");
			paymentEditButton.BackgroundColor = Color.Transparent;
			paymentEditButton.VerticalOptions = LayoutOptions.Center;
			paymentEditButton.Padding = new Thickness (0);
			paymentCard.Children.Add (paymentEditButton);

			Grid.SetRow (paymentValueLabel, 1);
			Grid.SetColumn (paymentValueLabel, 0);
			Grid.SetColumnSpan (paymentValueLabel, 2);
			paymentValueLabel.SetBinding (Label.TextProperty, new Binding ("PaymentMethod"));
			paymentCard.Children.Add (paymentValueLabel);
			cardsStack.Children.Add (paymentCard);

			// Each card is added to the stack in the order it should appear, so the stack order is
			// also the on-screen order from top to bottom.
			scrollView.Content = cardsStack;
			contentGrid.Children.Add (scrollView);
			rootGrid.Children.Add (contentGrid);

			footerGrid.Style = (Style)FindStaticResource ("ResponsiveLandscapeMarginStyle");
			// The footer shares row 1 with the lower part of the content grid and is added after
			// it, so it is drawn on top of the scrolling cards.
			Grid.SetRow (footerGrid, 1);
			footerGrid.SetDynamicResource (VisualElement.BackgroundColorProperty, "MainWrapperBackgroundColor");

			// Pinned to the top of the footer, the styled box covers the area where the cards
			// scroll under the footer.
			gradientMask.VerticalOptions = LayoutOptions.Start;
			gradientMask.SetDynamicResource (VisualElement.StyleProperty, "ScrollViewBottomGradientMaskStyle");
			footerGrid.Children.Add (gradientMask);

			confirmButton.Opacity = 0;
			confirmButton.Margin = new Thickness (20, 0, 20, 20);
			confirmButton.SetBinding (Button.TextProperty, Translate ("ConfirmOrder"));
			confirmButton.Style = (Style)FindStaticResource ("PrimaryActionButtonStyle");
			// Tapping the button is the only action wired in this method; the address and payment
			// Edit buttons get no handler here.
			confirmButton.Clicked += OnConfirm;
			footerGrid.Children.Add (confirmButton);
			rootGrid.Children.Add (footerGrid);

			Content = rootGrid;
		}

		/// <summary>
		/// Registers the element under its name in the scope and uses the same name as StyleId only
		/// when no StyleId has been set.
		/// </summary>
		private static void RegisterElementName (INameScope nameScope, string name, Element element)
		{
			nameScope.RegisterName (name, element);
			if (element.StyleId == null)
				element.StyleId = name;
		}

		private static FadeInAnimation CreateFadeIn (VisualElement target, string duration)
		{
			var animation = new FadeInAnimation { Target = target };
			// The duration is passed as a string through the bindable property, for example "300"
			// for the total card.
			animation.SetValue (AnimationBase.DurationProperty, duration);
			return animation;
		}

		/// <summary>
		/// Creates a TranslateExtension for the key and returns the binding it provides, so the
		/// text follows the extension's value for that key.
		/// </summary>
		private static BindingBase Translate (string key)
		{
			var extension = new TranslateExtension { Key = key };
			// No service provider is passed, so the extension gets null as its provider argument.
			return ((IMarkupExtension<Binding>)extension).ProvideValue (null);
		}

		/// <summary>
		/// Lookup order is the page's own dictionary first, then Application.Current's dictionary.
		/// Returns null when neither holds the key or when there is no current application, and
		/// callers casting to Style then assign a null style.
		/// </summary>
		private object FindStaticResource (string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue (key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue (key, out value))
				return value;
			return null;
		}
	}
}

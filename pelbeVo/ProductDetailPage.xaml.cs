/*
 * Shows one product: the constructor attaches control and item templates to the heart, see-more,
 * color, review and related views, then binds the page to the given product. The heart template's
 * content is built by CreateCheckboxTemplateContent, reached through a loader that holds this
 * page. OnBuy reads the product back from BindingContext and opens an order confirmation for it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace pelbeVo
{
	public partial class ProductDetailPage : ContentPage
	{
		public ProductDetailPage(FlowProductData product)
		{
			InitializeComponent();
			// The loader keeps this page as root, so each time the template is applied it calls
			// back into CreateCheckboxTemplateContent.
			heart.ControlTemplate = new ControlTemplate(new HeartTemplateLoader { root = this }.LoadDataTemplate);
			seeMore.ControlTemplate = new ControlTemplate(new SeeMoreTemplateLoader().LoadDataTemplate);
			colors.ItemTemplate = new DataTemplate(new ColorItemTemplateLoader().LoadDataTemplate);
			colors.SelectedItemTemplate = new DataTemplate(new SelectedColorItemTemplateLoader().LoadDataTemplate);
			reviews.ItemTemplate = LoadReviewItemTemplate();
			related.ItemTemplate = LoadProductCardItemTemplate();
			// OnBuy casts BindingContext back to FlowProductData, so replacing it with another
			// type would make that cast throw.
			BindingContext = product;
		}

		async void OnBuy(object sender, System.EventArgs e)
		{
			await Navigation.PushAsync(new OrderConfirmationPage((FlowProductData)BindingContext));
		}

		private sealed partial class SeeMoreTemplateLoader
		{
			internal object[] parentValues;
		}

		private sealed partial class HeartTemplateLoader
		{
			internal object LoadDataTemplate() => root.CreateCheckboxTemplateContent();
		}

		/// <summary>
		/// Stacks two grids showing the same glyph: the unchecked one dimmed to half opacity with
		/// the FontIcon style, the checked one with FontIconFill. Both take their size from the
		/// templated control's IconFontSize.
		/// </summary>
		private Grid CreateCheckboxTemplateContent()
		{
			var uncheckedLabel = new Label();
			uncheckedLabel.Opacity = 0.5;
			uncheckedLabel.SetDynamicResource(VisualElement.StyleProperty, "FontIcon");
			uncheckedLabel.Text = "\uE97D";
			uncheckedLabel.SetBinding(Label.FontSizeProperty, new TemplateBinding("IconFontSize"));
			uncheckedLabel.SetDynamicResource(Label.TextColorProperty, "TagItemBackgroundColor");
			uncheckedLabel.HorizontalOptions = LayoutOptions.Center;
			uncheckedLabel.VerticalOptions = LayoutOptions.Center;

			var uncheckedGrid = new Grid();
			uncheckedGrid.Children.Add(uncheckedLabel);

			var checkedLabel = new Label();
			checkedLabel.SetDynamicResource(VisualElement.StyleProperty, "FontIconFill");
			checkedLabel.Text = "\uE97D";
			checkedLabel.SetDynamicResource(Label.TextColorProperty, "TagItemBackgroundColor");
			checkedLabel.SetBinding(Label.FontSizeProperty, new TemplateBinding("IconFontSize"));
			checkedLabel.HorizontalOptions = LayoutOptions.Center;
			checkedLabel.VerticalOptions = LayoutOptions.Center;

			var checkedGrid = new Grid();
			checkedGrid.Children.Add(checkedLabel);

			var container = new Grid();
			// The name scope on the container lets lookups for "Unchecked" and "Checked" within
			// this template resolve to the two grids.
			var nameScope = new NameScope();
			NameScope.SetNameScope(container, nameScope);
			((INameScope)nameScope).RegisterName("Unchecked", uncheckedGrid);
			if (uncheckedGrid.StyleId == null)
			{
				uncheckedGrid.StyleId = "Unchecked";
			}
			((INameScope)nameScope).RegisterName("Checked", checkedGrid);
			if (checkedGrid.StyleId == null)
			{
				checkedGrid.StyleId = "Checked";
			}

			container.Children.Add(uncheckedGrid);
			// The checked grid is added last, so it draws above the unchecked one.
			container.Children.Add(checkedGrid);
			return container;
		}
	}
}

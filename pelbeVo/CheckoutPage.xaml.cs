/*
 * Builds the checkout screen for an order view model and the rows its shipping option list shows.
 * Confirming shows a translated alert and, once it is dismissed, returns to the root page. The
 * chosen option's row is a two-column grid: a ticked checkbox, then a label with the option in
 * bold and its description in brackets. The unchosen row reuses that builder and clears the tick.
 * Its bold style is looked up through the given parent values first, then through the running
 * application's resources.
 */
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo {
    public partial class CheckoutPage : global::Xamarin.Forms.ContentPage {
	private CardView detail, options, total, address, payment;
	private Repeater ShippingOptionsRepeater;
	private Button confirm;

	public CheckoutPage(OrderConfirmationViewModel order) {
		InitializeComponent();
		// Set after InitializeComponent, so the page's bindings resolve against the order.
		BindingContext = order;
	}

	/// <summary>
	/// Places the order: tells the user so, then goes back to the first page.
	/// </summary>
	async void OnConfirm(object sender, System.EventArgs e) {
		await DisplayAlert(Translator.Current["ConfirmOrder"], Translator.Current["LabelOrderPlaced"], "OK");
		// Runs only after the alert is dismissed, because the alert is awaited first.
		await Navigation.PopToRootAsync();
	}

	/// <summary>
	/// An option that is not chosen: the chosen option's row, unticked.
	/// </summary>
	private sealed class OptionTemplateLoader {
		internal object[] parentValues;
		internal CheckoutPage root;

		internal object LoadDataTemplate() {
			var row = (Grid)new SelectedOptionTemplateLoader { parentValues = parentValues, root = root }.LoadDataTemplate();
			((Checkbox)row.Children[0]).IsChecked = false;
			return row;
		}
	}

	private sealed partial class SelectedOptionTemplateLoader {
		internal object[] parentValues;
		internal CheckoutPage root;
	}

	private sealed partial class SelectedOptionTemplateLoader {
		internal object LoadDataTemplate() {
			var grid = new Grid();
			grid.ColumnSpacing = 10d;
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			var checkbox = new Checkbox();
			checkbox.SetValue(Checkbox.IsCheckedProperty, true);
			checkbox.SetDynamicResource(View.HorizontalOptionsProperty, "LayoutDirectionHorizontalOptions");
			// The checkbox only shows state, so taps pass through it rather than toggling it.
			checkbox.InputTransparent = true;
			grid.Children.Add(checkbox);

			var label = new Label();
			Grid.SetColumn(label, 1);
			label.VerticalOptions = LayoutOptions.Center;

			var formattedText = new FormattedString();

			var optionSpan = new Span();
			optionSpan.SetBinding(Span.TextProperty, new Binding("Option"));
			// Read once here, unlike the description span's dynamic style, so later resource
			// changes do not restyle this span.
			optionSpan.Style = FindResource("SpanBoldStyle") as Style;
			formattedText.Spans.Add(optionSpan);

			var descriptionSpan = new Span();
			descriptionSpan.SetDynamicResource(Span.StyleProperty, "DefaultSpanStyle");
			// A numeric Description of 12.3 shows as "  (12)".
			descriptionSpan.SetBinding(Span.TextProperty, new Binding("Description", stringFormat: "  ({0:F0})"));
			descriptionSpan.FontSize = 14d;
			formattedText.Spans.Add(descriptionSpan);

			label.FormattedText = formattedText;
			grid.Children.Add(label);
			return grid;
		}

		private object FindResource(string key) {
			if (parentValues != null) {
				// Parents are checked in array order, and the first one holding the key wins.
				foreach (var parent in parentValues) {
					if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var elementValue))
						return elementValue;
					if (parent is Application application && application.Resources != null && application.Resources.TryGetValue(key, out var applicationValue))
						return applicationValue;
				}
			}
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var currentValue))
				return currentValue;
			// With no match the caller gets null, so the option span is left without a style.
			return null;
		}
	}
    }
}

/*
 * Builds the visual tree for a templated check control in code: a two-column grid whose first
 * column holds an unchecked circle and a checked circle with an icon, and whose second column
 * shows the control's own content. Colors and icon size come through TemplateBindings, so they
 * follow the properties of whichever control the template is applied to. The two state grids are
 * registered by name so they can be found within the template.
 */
namespace pelbeVo {
	using Xamarin.Forms;
	using Xamarin.Forms.Internals;

	public partial class App {
		private static View CreateCheckTemplateContent()
		{
			var root = new Grid();
			// The name scope is attached to the root, so the names registered below resolve within
			// this template instance.
			INameScope nameScope = new NameScope();
			NameScope.SetNameScope(root, nameScope);

			root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			root.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var uncheckedGrid = new Grid();
			nameScope.RegisterName("Unchecked", uncheckedGrid);
			uncheckedGrid.StyleId = "Unchecked";
			Grid.SetColumn(uncheckedGrid, 0);

			var uncheckedFrame = new Frame
			{
				Padding = new Thickness(0),
				CornerRadius = 12f,
				WidthRequest = 24.0,
				HeightRequest = 24.0,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				HasShadow = false
			};
			uncheckedFrame.SetBinding(VisualElement.BackgroundColorProperty, new TemplateBinding("UncheckedBackgroundColor"));
			uncheckedFrame.SetBinding(Frame.OutlineColorProperty, new TemplateBinding("UncheckedBorderColor"));
			uncheckedGrid.Children.Add(uncheckedFrame);
			root.Children.Add(uncheckedGrid);

			var checkedGrid = new Grid();
			nameScope.RegisterName("Checked", checkedGrid);
			checkedGrid.StyleId = "Checked";
			// Both state grids sit in column 0 and overlap; the checked grid, added later, draws
			// on top of the unchecked one.
			Grid.SetColumn(checkedGrid, 0);

			var checkedOuterFrame = new Frame
			{
				Padding = new Thickness(0),
				CornerRadius = 12f,
				WidthRequest = 24.0,
				HeightRequest = 24.0,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				HasShadow = false,
				BackgroundColor = Color.Transparent
			};
			checkedOuterFrame.SetBinding(Frame.OutlineColorProperty, new TemplateBinding("CheckedBorderColor"));

			// The outer frame is 24 wide, and a 3 margin on each side leaves 18; a corner radius
			// of 9, half of 18, keeps it a circle.
			var checkedInnerFrame = new Frame
			{
				Margin = new Thickness(3),
				CornerRadius = 9f,
				WidthRequest = 18.0,
				HeightRequest = 18.0,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				HasShadow = false
			};
			checkedInnerFrame.SetBinding(VisualElement.BackgroundColorProperty, new TemplateBinding("CheckedBackgroundColor"));
			// A transparent inner outline leaves the outer ring as the only visible checked
			// border.
			checkedInnerFrame.SetValue(Frame.OutlineColorProperty, Color.Transparent);
			checkedOuterFrame.Content = checkedInnerFrame;
			checkedGrid.Children.Add(checkedOuterFrame);

			var iconLabel = new Label();
			iconLabel.SetDynamicResource(VisualElement.StyleProperty, "FontIconFill");
			iconLabel.Text = "\uE93A";
			iconLabel.SetBinding(Label.TextColorProperty, new TemplateBinding("IconColor"));
			iconLabel.SetBinding(Label.FontSizeProperty, new TemplateBinding("IconFontSize"));
			iconLabel.HorizontalOptions = LayoutOptions.Center;
			iconLabel.VerticalOptions = LayoutOptions.Center;
			// The label is added after the frame, so the glyph renders over the filled dot.
			checkedGrid.Children.Add(iconLabel);
			root.Children.Add(checkedGrid);

			var presenter = new ContentPresenter
			{
				VerticalOptions = LayoutOptions.Center
			};
			// Column 1 is auto-sized, so the presented content takes only the width it needs
			// beside the circle.
			Grid.SetColumn(presenter, 1);
			root.Children.Add(presenter);

			return root;
		}
	}
}

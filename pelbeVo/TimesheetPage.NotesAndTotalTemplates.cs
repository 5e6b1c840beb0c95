/*
 * Builds the data templates for the timesheet page's note cells and total rows. The notes template
 * looks up its color converter by key, first in the page's resources and then in the
 * application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using pelbeVo;

namespace pelbeVo
{
	public partial class TimesheetPage : ContentPage
	{
		private DataTemplate CreateNotesTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					HorizontalOptions = LayoutOptions.FillAndExpand
				};

				var notesLabel = new Label
				{
					FontSize = 14,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					LineBreakMode = LineBreakMode.TailTruncation
				};
				notesLabel.SetBinding(Label.TextProperty, "Notes");
				// Binding to "." hands the whole row item to the converter, so the color can
				// depend on any of its fields.
				notesLabel.SetBinding(Label.TextColorProperty,
					new Binding(".", converter: FindStaticResource<IValueConverter>("notesColorConverter")));

				grid.Children.Add(notesLabel);
				return grid;
			});
		}

		private DataTemplate CreateTotalTemplate()
		{
			return new DataTemplate(() => new TimeSheetTotalTemplate());
		}

		private T FindStaticResource<T>(string key) where T : class
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
			{
				// A page entry of another type yields null here, and the application resources are
				// then not searched.
				return value as T;
			}
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value as T;
			}
			return null;
		}
	}
}

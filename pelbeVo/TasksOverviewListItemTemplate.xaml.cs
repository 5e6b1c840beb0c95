/*
 * Code-behind for a XAML view compiled at build time; construction loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
  [XamlCompilation(XamlCompilationOptions.Compile)] 
	public partial class TasksOverviewListItemTemplate
	{
		public TasksOverviewListItemTemplate()
		{
			InitializeComponent();
		}
	}
}

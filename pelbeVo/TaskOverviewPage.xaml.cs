/*
 * Builds the page from its compiled XAML, then binds it to a new TaskOverviewViewModel instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TaskOverviewPage : ContentPage
	{
		public TaskOverviewPage ()
		{
			InitializeComponent ();
            BindingContext = new TaskOverviewViewModel();

        }
	}
}

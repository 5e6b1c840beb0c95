/*
 * Code-behind for a compiled XAML page that builds its layout, then binds it to a new view model.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TaskBrowserPage : ContentPage
    {

        public TaskBrowserPage()
        {
            InitializeComponent();

            // Each page instance creates its own view model, so no binding state is shared between
            // pages.
            BindingContext = new TaskBrowserViewModel();
        }

    }
}

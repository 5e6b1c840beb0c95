/*
 * Backs a content view whose layout comes from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsListItemTemplate : ContentView
    {
        public NotificationsListItemTemplate()
        {
            // Builds the elements declared in XAML; named element fields are unset until this
            // runs.
            InitializeComponent();
        }
    }
}

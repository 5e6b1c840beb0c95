/*
 * Code-behind for a Xamarin.Forms ContentView whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class TaskOverviewCardItemTemplate : ContentView
    {
        public TaskOverviewCardItemTemplate()
        {
            // Builds the XAML-declared children; named elements are null before this runs.
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// The mirror of DocumentTimelineLeftItemTemplate: the Title bubble right of the line, Author
    /// and When left of it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentTimelineRightItemTemplate : ContentView
    {
        public DocumentTimelineRightItemTemplate()
        {
            InitializeComponent();
        }
    }
}

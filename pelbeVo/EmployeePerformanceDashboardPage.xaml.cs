using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    /// <summary>
    /// A team member's own dashboard: open and closed tasks and the score.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeePerformanceDashboardPage : ContentPage
    {
        public EmployeePerformanceDashboardPage(FlowEmployeeData employee)
        {
            InitializeComponent();
            BindingContext = employee;
        }
    }
}

/*
 * A Xamarin.Forms content page whose constructor only builds its declared layout.
 */
namespace pelbeVo {
    
    
    public partial class EmployeeFormPage : global::Xamarin.Forms.ContentPage {
        
        public EmployeeFormPage() {
            // Named elements from the layout stay null until this call runs.
            this.InitializeComponent();
        }
    }
}

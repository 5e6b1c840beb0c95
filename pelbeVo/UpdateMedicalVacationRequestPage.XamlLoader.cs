/*
 * Loads the page's XAML layout at runtime and looks up a named grid and activity indicator,
 * keeping them in private fields so the rest of this partial page class can show or hide the sync
 * progress.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\HRM\\Requests\\Vacation\\UpdateMedicalVacationRequestPage.xaml")]
    public partial class UpdateMedicalVacationRequestPage : ContentPage
    {
        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Grid syncIndicatorGrid;

        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.ActivityIndicator syncIndicator;


        [global::System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime()
        {
            // Builds the element tree from the page's XAML; this must run before the lookups
            // below, since the named elements exist only afterwards.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(UpdateMedicalVacationRequestPage));
            // Matches by the x:Name given in the XAML, so renaming the element there requires
            // changing this string.
            syncIndicatorGrid = this.FindByName<global::Xamarin.Forms.Grid>("syncIndicatorGrid");
            syncIndicator = this.FindByName<global::Xamarin.Forms.ActivityIndicator>("syncIndicator");
        }
    }
}

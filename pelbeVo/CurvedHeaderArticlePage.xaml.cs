/*
 * Builds a Xamarin.Forms article page from compiled XAML, binds it to a view model named after its
 * own XAML file, and shows an alert when the primary action button is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CurvedHeaderArticlePage : ContentPage
    {
        public CurvedHeaderArticlePage()
        {
            InitializeComponent();
            // The argument becomes "CurvedHeaderArticlePage.xaml", so renaming the class changes
            // the value the view model receives.
            BindingContext = new ComplexArticleDetailViewModel(this.GetType().Name + ".xaml");
        }
        public void OnPrimaryActionButtonClicked(object sender, EventArgs e)
        {
            DisplayAlert("Tapped", "Add Comment", "OK");
        }

    }
}

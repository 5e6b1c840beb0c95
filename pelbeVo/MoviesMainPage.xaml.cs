/*
 * Code-behind for a Xamarin.Forms page that loads its compiled XAML and binds it to a view model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoviesMainPage : ContentPage
    {
        public MoviesMainPage()
        {
            this.InitializeComponent();
            // Each page instance gets its own new view model.
            BindingContext = new MoviesMainViewModel();
        }


        async void OnFeatured(object sender, EventArgs e)
        {

            
        }
    }
}

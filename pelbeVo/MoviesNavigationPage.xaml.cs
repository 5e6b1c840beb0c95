/*
 * Navigation page that starts from a given root page; its close handler dismisses the topmost
 * modal page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoviesNavigationPage : NavigationPage
    {
        public MoviesNavigationPage()
        {

        }
        /// <summary>
        /// The base constructor pushes the root page before the XAML content loads.
        /// </summary>
        public MoviesNavigationPage(Page root) : base(root)
        {
            this.InitializeComponent();
        }


        void OnClose(object sender, EventArgs e)
        {
            this.Navigation.PopModalAsync();
        }
    }
}

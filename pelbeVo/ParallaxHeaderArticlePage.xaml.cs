/*
 * Builds an article page from its XAML layout, binds it to a detail view model chosen by the
 * page's own type name, and shows a fixed alert when the primary action is tapped.
 */
using Lottie.Forms;
using System;
using Xamarin.Forms;

namespace pelbeVo
{
    using Xamarin.Forms.Xaml;

    [XamlFilePath("Views\\Articles\\ParallaxHeaderArticlePage.xaml")]
    public partial class ParallaxHeaderArticlePage : global::Xamarin.Forms.ContentPage
    {
        public ParallaxHeaderArticlePage()
        {
            InitializeComponent();

            // GetType() returns the runtime type, so this passes "ParallaxHeaderArticlePage.xaml"
            // here, and a subclass would pass its own name instead.
            BindingContext = new ComplexArticleDetailViewModel(GetType().Name + ".xaml");
        }

        public void OnPrimaryActionButtonClicked(object sender, EventArgs e)
        {
            DisplayAlert("Tapped", "Add Comment", "OK");
        }
    }
}

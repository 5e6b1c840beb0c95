/*
 * Content view that opens a movie's detail page when tapped, by pushing it onto this view's
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoviesSectionItemTemplate : ContentView
    {
        public MoviesSectionItemTemplate()
        {
            InitializeComponent();
        }

        async void OnTapGestureRecognizerTapped(object sender, EventArgs args)
        {
            // Takes the movie from the tapped element's binding context; anything other than
            // FlowMovieData arrives as null.
            var page = new MovieDetailPage(((VisualElement)sender).BindingContext as FlowMovieData);
            await Navigation.PushAsync(page);
        }
    }
}

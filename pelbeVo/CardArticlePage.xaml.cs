/*
 * Page code that loads its compiled XAML, binds an article view model, and shows an alert when the
 * primary action button is clicked.
 */
using System;
using UXDivers.Grial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CardArticlePage : ContentPage
	{	
		public CardArticlePage ()
		{			
			InitializeComponent ();
            // Uses the runtime type name, giving "CardArticlePage.xaml" here; a subclass would
            // pass its own name instead.
            this.BindingContext = new ComplexArticleDetailViewModel(GetType().Name + ".xaml");
        }

        public void OnPrimaryActionButtonClicked(object sender, EventArgs e)
        {
            // The alert's task is not awaited, so the handler returns before the alert is closed.
            DisplayAlert("Tapped", "Add Comment", "OK");
        }
    }
}

/*
 * Sign-up page that loads its compiled XAML layout and closes itself by popping the top modal page
 * when the close button is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using UXDivers.Grial;

namespace pelbeVo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SimpleSignUpPage : ContentPage
	{
		public SimpleSignUpPage()
		{
			InitializeComponent();
		}

		async void OnCloseButtonClicked(object sender, EventArgs args)
		{
			await Navigation.PopModalAsync();
		}
	}
}

/*
 * Sign-up screen code-behind whose two tap and click handlers navigate: one pushes a new login
 * page, the other pops the top modal page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UXDivers.Grial;

namespace pelbeVo
{
    public partial class SignUpPage : ContentPage
    {
        public SignUpPage()
        {
            InitializeComponent();
        }        

        async void OnLoginTapped(object sender, EventArgs e)
        {
            // Pushing rather than replacing leaves this page on the stack, so going back from
            // login returns here.
            await this.Navigation.PushAsync(new LoginPage());
        }
        async void OnCloseButtonClicked(object sender, EventArgs args)
        {
            await this.Navigation.PopModalAsync();
        }
    }
}

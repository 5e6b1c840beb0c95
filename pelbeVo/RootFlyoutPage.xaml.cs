/*
 * Shows a placeholder flyout while a startup animation plays on first appearance, then installs
 * the main menu, whose picks become the detail page. The static App flag records completion so
 * later appearances skip the animation; if starting it throws, the menu is installed at once.
 */
using System;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class RootFlyoutPage : FlyoutPage
    {
        public RootFlyoutPage()
        {
            InitializeComponent();

            // Placeholder flyout, replaced by the menu when the animation finishes or fails.
            Flyout = new ContentPage
            {
                Title = " ",
                BackgroundImageSource = "splash.png",
                IconImageSource = "hamburguer_icon.png"
            };
            
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {

                if (!App.IsAnimationFinished)
                {

                    if (Device.RuntimePlatform == "iOS")
                    {
                        animationView.Play();
                    }
                    else
                    {
                        // Only non-iOS platforms set the asset folder before playing.
                        animationView.ImageAssetsFolder = "images";
                        animationView.Play();
                    }

                }
            }
            catch
            {
                App.IsAnimationFinished = true;

                Flyout = new MainMenuPage(LaunchPageInDetail);
            }
        }

        private void AnimationView_OnFinish(object sender, EventArgs e)
        {
            App.IsAnimationFinished = true;

            Flyout = new MainMenuPage(LaunchPageInDetail);
        }

        private void LaunchPageInDetail(Page page)
        {
            Detail = page;

            // Closes the flyout so the newly chosen page is visible.
            IsPresented = false;
        }
    }
}

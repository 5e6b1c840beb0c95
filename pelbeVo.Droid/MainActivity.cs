/*
 * Starts the Android app. It stores the running activity and its assets in statics, initialises
 * Xamarin.Forms and registers the Android versions of the shared services. It then makes the back
 * button close the app on five pages and loads App.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace pelbeVo.Droid
{
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>
        /// Set in OnCreate to the activity being created, so it holds the last one created and is
        /// null before the first OnCreate.
        /// </summary>
        public static Activity Current;
        public static AssetManager assetsMGR;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Current = this;
            assetsMGR = Assets;
            // Xamarin.Forms must be initialised before DependencyService is used or App is built,
            // so this call comes first.
            Forms.Init(this, savedInstanceState);
            DependencyService.Register<IAuthenticator, Authenticator>();
            DependencyService.Register<ICloseApplication, CloseApplication>();
            DependencyService.Register<IGenerateUniqueID, GenerateID>();
            DependencyService.Register<IHTTPClientHandlerCreationService, HTTPClientHandlerCreationService_Android>();
            DependencyService.Register<INativeCookieService, NativeCookieService>();
            DependencyService.Register<IUpdateNotificationBadgeIcon, UpdateBadgeCount>();
            // The chained assignment gives all five pages one delegate. It resolves
            // ICloseApplication at each press, so it relies on the registration above.
            SamplesListPage.BackPressed = LoginPage.BackPressed = ProfilePage.BackPressed = KnowledgeBasePage.BackPressed = RichAboutPage.BackPressed = () => DependencyService.Get<ICloseApplication>().CloseApp();
            LoadApplication(new App());
        }
    }
}

// Stand-in for Xamarin.Forms.Platform.Android (Forms' Android platform is the host): the activity that loads the Forms app.
using Android.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application _application;
        bool _started;

        protected void LoadApplication(Application application)
        {
            Application.Current = _application = application;
            HeadlessPlatform.Load(application);
        }

        /// <summary>
        /// Forms' activity sends sleep when it goes to the background, but this stub never calls
        /// SendSleep.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (_started)
                _application.SendResume();
            else
                _application.SendStart();
            _started = true;
        }

        protected override void OnResume()
        {
            base.OnResume();
            HeadlessPlatform.Show();
        }

        public override void OnBackPressed()
        {
            if (!HeadlessPlatform.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }
}

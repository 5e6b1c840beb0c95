// Stand-in for Mono.Android (the Android OS is the host): Android.App activity, application context and lifecycle calls.
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        public Activity()
        {
            // The OS makes the app's data folder before the app runs.
            _ = Application.DataDir;
        }

        public bool IsFinishing { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnStart()
        {
        }

        protected internal virtual void OnResume()
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
        }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();

        internal static string DataDir => System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData, System.Environment.SpecialFolderOption.Create);
    }

    // How the host (the OS's part) drives an activity's lifecycle.
    public class Instrumentation
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.OnCreate(icicle);

        public void CallActivityOnStart(Activity activity) => activity.OnStart();

        public void CallActivityOnResume(Activity activity) => activity.OnResume();
    }
}

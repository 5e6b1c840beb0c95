// Stand-in for the Android OS's part in starting the app: creates MainActivity, runs its lifecycle and the main loop; tests drive the app through it.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using pelbeVo.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public static class Host
    {
        public static MainActivity Activity { get; private set; }

        // The page showing (see HeadlessPlatform.CurrentPage).
        public static Page CurrentPage => Invoke(() => HeadlessPlatform.CurrentPage);

        // Every alert shown since the last Start, oldest first.
        public static IReadOnlyList<Alert> Alerts => HeadlessPlatform.Alerts;

        // Exceptions that escaped work on the main thread.
        public static IReadOnlyList<Exception> Crashes
        {
            get
            {
                lock (Looper.Crashes)
                    return Looper.Crashes.ToArray();
            }
        }

        // With no answer queued, alerts are answered with their cancel button.
        public static bool CancelAlertsWhenNoAnswer
        {
            get => HeadlessPlatform.CancelWhenNoAnswer;
            set => HeadlessPlatform.CancelWhenNoAnswer = value;
        }

        // Starts the app as the OS does: a new MainActivity, OnCreate(null), start, resume. Again for a fresh App.
        public static void Start() => Invoke(() =>
        {
            var instrumentation = new Instrumentation();
            Activity = new MainActivity();
            instrumentation.CallActivityOnCreate(Activity, null);
            instrumentation.CallActivityOnStart(Activity);
            instrumentation.CallActivityOnResume(Activity);
        });

        // Runs the action on the main thread and waits until its task ends; its exception is thrown here.
        public static void Run(Func<Task> action, int timeoutMs = 30000)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Looper.MainLooper.Post(async _ =>
            {
                try
                {
                    await action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            }, null);
            if (Task.WhenAny(done.Task, Task.Delay(timeoutMs)).Result != done.Task)
                throw new TimeoutException("The main thread did not finish in time.");
            done.Task.GetAwaiter().GetResult();
        }

        public static T Invoke<T>(Func<T> func)
        {
            if (Looper.MyLooper() != null)
                return func();
            var result = default(T);
            Run(() =>
            {
                result = func();
                return Task.CompletedTask;
            });
            return result;
        }

        public static void Invoke(Action action) => Invoke(() =>
        {
            action();
            return true;
        });

        // Waits until the condition (checked on the main thread) holds; false if it did not in time.
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!Invoke(condition))
            {
                if (DateTime.UtcNow > end)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        // Answers the open alert with this button (or, for a prompt, text), or the next alert if none is open.
        public static void Answer(string answer) => Invoke(() => HeadlessPlatform.Answer(answer));

        // The hardware back button.
        public static void Back() => Invoke(() => Activity.OnBackPressed());
    }
}

// Stand-in for Mono.Android (the Android OS is the host): Android.OS bundle, process, storage and the main thread's loop.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Process
    {
        // Ends this process; a test may replace it to see the app close without ending the test run.
        public static Action<int> Exit = System.Environment.Exit;

        public static int MyPid() => System.Environment.ProcessId;

        public static void KillProcess(int pid) => Exit(0);
    }

    public static class Environment
    {
        public static string ExternalStorageState => "mounted";

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Android.App.Application.DataDir, "external")).FullName);
    }

    // The main (UI) thread: runs posted work in order, and is the SynchronizationContext awaits come back to.
    public sealed class Looper : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread _thread;

        Looper()
        {
            _thread = new Thread(Loop) { Name = "main", IsBackground = true };
            _thread.Start();
        }

        public static Looper MainLooper { get; } = new Looper();

        // Exceptions that escaped work on the main thread (on a device they would end the app).
        public static List<Exception> Crashes { get; } = new List<Exception>();

        public static Looper MyLooper() => Thread.CurrentThread == MainLooper._thread ? MainLooper : null;

        public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

        public override SynchronizationContext CreateCopy() => this;

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (d, state) in _queue.GetConsumingEnumerable())
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    lock (Crashes)
                        Crashes.Add(e);
                    Console.Error.WriteLine("FATAL EXCEPTION: main " + e);
                }
            }
        }
    }
}

// Stand-in for Mono.Android (the Android OS is the host): Android.Content context, intents, assets.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Content
{
    public abstract class Context
    {
        // Intents handed to StartActivity, oldest first; nothing here opens them.
        public static readonly List<Intent> StartedActivities = new List<Intent>();

        static readonly ContentResolver Resolver = new ContentResolver();

        public Context ApplicationContext => Android.App.Application.Context;

        public ContentResolver ContentResolver => Resolver;

        public Res.AssetManager Assets { get; } = new Res.AssetManager();

        public void StartActivity(Intent intent)
        {
            lock (StartedActivities)
                StartedActivities.Add(intent);
            Console.WriteLine($"Intent: {intent.Action} {intent.Data} {intent.Type}");
        }
    }

    public class ContentResolver
    {
        internal ContentResolver()
        {
        }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action)
        {
            Action = action;
        }

        public string Action { get; }

        public Android.Net.Uri Data { get; private set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearWhenTaskReset = 0x80000,
        NewTask = 0x10000000
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        // The app's assets are copied beside its assemblies, in an Assets folder.
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
    }
}

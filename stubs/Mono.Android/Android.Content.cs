// Stand-in for Mono.Android (the Android OS is the host): Android.Content context, intents, assets.
using System;
using System.IO;

namespace Android.Content
{
    public abstract class Context
    {
        static readonly ContentResolver Resolver = new ContentResolver();

        public Context ApplicationContext => Android.App.Application.Context;

        public ContentResolver ContentResolver => Resolver;

        public Res.AssetManager Assets { get; } = new Res.AssetManager();

        public void StartActivity(Intent intent)
        {
            // This stub only prints the intent, unlike Android, which starts an activity that
            // handles it.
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

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }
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

// Stand-in for Plugin.Settings (the package is not served): settings kept in Settings.json in the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        void AddOrUpdateValue(string key, string value);
        void AddOrUpdateValue(string key, bool value);
        void AddOrUpdateValue(string key, int value);
        void Clear();
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    class FileSettings : ISettings
    {
        readonly string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "Settings.json");
        Dictionary<string, JsonElement> values;

        public string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue);
        public bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue);
        public int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue);
        public void AddOrUpdateValue(string key, string value) => Change(v => v[key] = JsonSerializer.SerializeToElement(value));
        public void AddOrUpdateValue(string key, bool value) => Change(v => v[key] = JsonSerializer.SerializeToElement(value));
        public void AddOrUpdateValue(string key, int value) => Change(v => v[key] = JsonSerializer.SerializeToElement(value));
        public void Clear() => Change(v => v.Clear());

        T Get<T>(string key, T defaultValue)
        {
            lock (path)
                return Load().TryGetValue(key, out var value) ? value.Deserialize<T>() : defaultValue;
        }

        void Change(Action<Dictionary<string, JsonElement>> change)
        {
            lock (path)
            {
                change(Load());
                File.WriteAllText(path, JsonSerializer.Serialize(values));
            }
        }

        Dictionary<string, JsonElement> Load() => values ??= File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
            : new Dictionary<string, JsonElement>();
    }
}

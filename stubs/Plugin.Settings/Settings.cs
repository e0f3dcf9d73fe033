// Stand-in for Plugin.Settings: the app's key/value settings, kept in memory for the life of the process.
using System.Collections.Concurrent;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);

        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new MemorySettings();

        private class MemorySettings : ISettings
        {
            private readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

            public T GetValueOrDefault<T>(string key, T defaultValue)
            {
                return values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
            }

            /// <summary>
            /// Stores a value of any type as given, while the real plugin accepts only a fixed set
            /// of types.
            /// </summary>
            public bool AddOrUpdateValue<T>(string key, T value)
            {
                values[key] = value;
                return true;
            }
        }
    }
}

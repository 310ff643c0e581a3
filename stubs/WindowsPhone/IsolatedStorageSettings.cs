// Stand-in for the phone: the app's isolated store of settings, a dictionary of strings and
// booleans kept in IsolatedStorageSettings.json beside the built binaries.
using System.Collections.Generic;
using System.Text.Json;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        static readonly string StoreFile = Path.Combine(AppContext.BaseDirectory, "IsolatedStorageSettings.json");
        static IsolatedStorageSettings applicationSettings;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Loaded from the store at first use after each start of the app.</summary>
        public static IsolatedStorageSettings ApplicationSettings => applicationSettings ??= Load();

        public object this[string key]
        {
            get => values[key];
            set => values[key] = value;
        }

        public bool Contains(string key) => values.ContainsKey(key);

        public void Add(string key, object value) => values.Add(key, value);

        public bool TryGetValue<T>(string key, out T value)
        {
            var found = values.TryGetValue(key, out var stored);
            value = found ? (T)stored : default;
            return found;
        }

        public void Save() => File.WriteAllText(StoreFile, JsonSerializer.Serialize(values));

        public void Clear() => values.Clear();

        internal static void Unload() => applicationSettings = null;

        static IsolatedStorageSettings Load()
        {
            var settings = new IsolatedStorageSettings();
            if (File.Exists(StoreFile))
                foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(StoreFile)))
                    settings.values[pair.Key] = pair.Value.ValueKind == JsonValueKind.String ? pair.Value.GetString() : pair.Value.GetBoolean();
            return settings;
        }
    }
}

// Stand-in for the Xam.Plugins.Settings package: CrossSettings.Current keeps every value in
// settings.json in the data folder (the TALLAVIO_DATA environment variable, else "TallaVioData"
// under the user's local application data folder or the home folder), one JSON value per key.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static readonly Lazy<ISettings> _current = new Lazy<ISettings>(() => new FileSettings());

        public static ISettings Current => _current.Value;
    }

    /// <summary>
    /// Values are kept in a settings.json file rather than in the platform's own preference store
    /// that the package uses. Each call reads the file again when the data folder or the file's
    /// write time has changed, so a value that another process or a person writes is seen on the
    /// next read.
    /// </summary>
    internal class FileSettings : ISettings
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            DateParseHandling = DateParseHandling.None,
            DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
        });

        private readonly object _sync = new object();
        private JObject _values;
        private string _loadedPath;
        private DateTime _loadedWriteTime;

        public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
        {
            lock (_sync)
            {
                var token = Load()[key];
                if (token == null)
                    return defaultValue;
                try
                {
                    return token.ToObject<T>(Serializer);
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (_sync)
            {
                var values = Load();
                var token = value == null ? JValue.CreateNull() : JToken.FromObject(value, Serializer);
                if (JToken.DeepEquals(values[key], token))
                    return false;
                values[key] = token;
                Save(values);
                return true;
            }
        }

        public void Remove(string key)
        {
            lock (_sync)
            {
                var values = Load();
                if (values.Remove(key))
                    Save(values);
            }
        }

        private static string SettingsPath()
        {
            var folder = Environment.GetEnvironmentVariable("TALLAVIO_DATA");
            if (string.IsNullOrWhiteSpace(folder))
            {
                var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                if (string.IsNullOrEmpty(root))
                    root = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                folder = Path.Combine(root, "TallaVioData");
            }
            return Path.Combine(folder, "settings.json");
        }

        // Rereads the file when the data folder changed or the file was written by someone else.
        private JObject Load()
        {
            var path = SettingsPath();
            var writeTime = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
            if (_values != null && path == _loadedPath && writeTime == _loadedWriteTime)
                return _values;

            JObject values = null;
            if (File.Exists(path))
            {
                using (var reader = new JsonTextReader(new StreamReader(path)) { DateParseHandling = DateParseHandling.None })
                    values = JToken.ReadFrom(reader) as JObject;
            }
            _values = values ?? new JObject();
            _loadedPath = path;
            _loadedWriteTime = writeTime;
            return _values;
        }

        // Written to a temporary file first, so a crash never leaves half a file.
        private void Save(JObject values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_loadedPath));
            var temporary = _loadedPath + ".tmp";
            File.WriteAllText(temporary, values.ToString(Formatting.Indented));
            File.Move(temporary, _loadedPath, true);
            _loadedWriteTime = File.GetLastWriteTimeUtc(_loadedPath);
        }
    }
}

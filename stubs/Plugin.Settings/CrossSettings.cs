// Stand-in for Xam.Plugins.Settings (not served here): string settings kept in a file in the user's folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        private class FileSettings : ISettings
        {
            private readonly string _arquivo =
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".settings.json");

            private readonly Dictionary<string, string> _valores;

            public FileSettings()
            {
                _valores = File.Exists(_arquivo)
                    ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(_arquivo))
                    : new Dictionary<string, string>();
            }

            public string GetValueOrDefault(string key, string defaultValue)
            {
                lock (_valores)
                {
                    return _valores.TryGetValue(key, out var valor) ? valor : defaultValue;
                }
            }

            public bool AddOrUpdateValue(string key, string value)
            {
                lock (_valores)
                {
                    _valores[key] = value;
                    // Every write rewrites the whole JSON file, whereas the plugin keeps values in
                    // the platform's preferences store.
                    File.WriteAllText(_arquivo, JsonConvert.SerializeObject(_valores));
                }
                return true;
            }
        }
    }
}

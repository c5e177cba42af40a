// Stands in for Xamarin.Essentials' Preferences and SecureStorage: key/value files under the data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Each KeyValueFile keeps string values as one JSON object in its own file under the data
    /// folder, which an environment variable can move. Every Get and Set reads the whole file
    /// again, and Set writes it back under the instance's lock. Preferences keeps a DateTime as its
    /// ToBinary number in invariant digits.
    /// </summary>
    internal class KeyValueFile
    {
        private readonly object gate = new object();
        private readonly string fileName;

        public KeyValueFile(string fileName) => this.fileName = fileName;

        public static string DataFolder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("RENTANIA_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RentaNia");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private string FilePath => Path.Combine(DataFolder, fileName);

        public string Get(string key)
        {
            lock (gate)
                return Load().TryGetValue(key, out var value) ? value : null;
        }

        public void Set(string key, string value)
        {
            lock (gate)
            {
                var values = Load();
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
            }
        }

        private Dictionary<string, string> Load()
            => File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
    }

    public static class Preferences
    {
        private static readonly KeyValueFile Store = new KeyValueFile("preferences.json");

        public static string Get(string key, string defaultValue) => Store.Get(key) ?? defaultValue;

        public static bool Get(string key, bool defaultValue) => Store.Get(key) is string value ? bool.Parse(value) : defaultValue;

        public static DateTime Get(string key, DateTime defaultValue)
            => Store.Get(key) is string value ? DateTime.FromBinary(long.Parse(value, CultureInfo.InvariantCulture)) : defaultValue;

        public static void Set(string key, string value) => Store.Set(key, value);

        public static void Set(string key, bool value) => Store.Set(key, value.ToString());

        public static void Set(string key, DateTime value) => Store.Set(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));

        public static void Remove(string key) => Store.Set(key, null);
    }

    public static class SecureStorage
    {
        private static readonly KeyValueFile Store = new KeyValueFile("securestorage.json");

        public static Task<string> GetAsync(string key) => Task.FromResult(Store.Get(key));

        public static Task SetAsync(string key, string value)
        {
            Store.Set(key, value);
            return Task.CompletedTask;
        }
    }
}

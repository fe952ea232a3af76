// Stand-in for UnityEngine.PlayerPrefs: a file of keys and values in persistentDataPath, written at each Set.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string file => Path.Combine(Application.persistentDataPath, "prefs.json");

        private static Dictionary<string, string> Load()
        {
            return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        private static void Set(string key, string value)
        {
            Dictionary<string, string> all = Load();
            all[key] = value;
            File.WriteAllText(file, JsonSerializer.Serialize(all));
        }

        private static string Get(string key) => Load().TryGetValue(key, out string v) ? v : null;

        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
        /// <summary>
        /// A value stored with SetString or SetFloat that int.Parse rejects throws here, unlike
        /// Unity, which keeps types apart and returns the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Get(key) is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key) is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
    }
}

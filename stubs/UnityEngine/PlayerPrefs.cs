// Stand-in for the Unity engine, written for this project: saved preferences, kept in memory, and
// in a file where the host names one, as a phone keeps them between launches.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Each key holds one value of one type: int, float or string.
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        // Where Save writes the values, a line each as "type key value"; null keeps them in memory only.
        internal static string file;

        static void Set(string key, object value)
        {
            values[key] = value;
        }

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Save()
        {
            if (file == null)
                return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(type + " " + pair.Key + " " + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
            }
            File.WriteAllLines(file, lines);
        }

        // Reads the values that Save wrote, where the file exists.
        internal static void Load()
        {
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(' ', 3);
                if (parts[0] == "int")
                    SetInt(parts[1], int.Parse(parts[2], CultureInfo.InvariantCulture));
                else if (parts[0] == "float")
                    SetFloat(parts[1], float.Parse(parts[2], CultureInfo.InvariantCulture));
                else
                    SetString(parts[1], parts[2]);
            }
        }
    }
}

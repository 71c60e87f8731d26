// Stand-in for the engine's saved preferences: whole numbers and floats by key, kept in a JSON
// file whose path the host gives, so progress lasts from one run to the next.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Saved
        {
            public SortedDictionary<string, int> ints { get; set; } = new SortedDictionary<string, int>();
            public SortedDictionary<string, float> floats { get; set; } = new SortedDictionary<string, float>();
        }

        static Saved values = new Saved();
        static string path;

        /// <summary>
        /// Reads the saved values, or starts empty where the file is missing.
        /// </summary>
        public static void Load(string file)
        {
            path = file;
            values = File.Exists(file) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(file)) : new Saved();
        }

        public static void Save()
        {
            File.WriteAllText(path, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
        }

        public static bool HasKey(string key)
        {
            return values.ints.ContainsKey(key) || values.floats.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static float GetFloat(string key)
        {
            return values.floats.TryGetValue(key, out float value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values.floats.Remove(key);
            values.ints[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values.ints.Remove(key);
            values.floats[key] = value;
        }

        public static void DeleteAll()
        {
            values = new Saved();
        }

        /// <summary>
        /// Every key with its value, in key order.
        /// </summary>
        public static SortedDictionary<string, object> All()
        {
            SortedDictionary<string, object> all = new SortedDictionary<string, object>();
            foreach (KeyValuePair<string, int> pair in values.ints)
            {
                all[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<string, float> pair in values.floats)
            {
                all[pair.Key] = pair.Value;
            }
            return all;
        }
    }
}

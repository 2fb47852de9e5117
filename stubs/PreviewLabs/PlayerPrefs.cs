// Stand-in for PreviewLabs.PlayerPrefs (not this project's code): a key-value store kept in one
// text file, a line a key: key, type letter (bool, int, float), value. Written on Flush.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// This stub keeps the save file in the process's working directory, unlike the PreviewLabs
        /// library, which keeps PlayerPrefs.txt under Unity's Application.persistentDataPath.
        /// </summary>
        static string path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        /// <summary>The save file; setting it reads that file afresh.</summary>
        public static string FilePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string v = Uri.UnescapeDataString(parts[2]);
                        values[Uri.UnescapeDataString(parts[0])] = parts[1] switch
                        {
                            "b" => bool.Parse(v),
                            "i" => int.Parse(v, CultureInfo.InvariantCulture),
                            _ => (object)float.Parse(v, CultureInfo.InvariantCulture),
                        };
                    }
                return values;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        public static bool GetBool(string key, bool defaultValue = false) { return Get(key, defaultValue); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static void SetBool(string key, bool value) { Values[key] = value; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static void Flush()
        {
            File.WriteAllLines(path, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Letter(kv.Value) + "\t"
                + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }

        static string Letter(object v)
        {
            return v is bool ? "b" : v is int ? "i" : "f";
        }
    }
}

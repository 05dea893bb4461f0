// Stand-in for PreviewLabs.PlayerPrefs, the save: each value is written at once to a file under
// Application.persistentDataPath, so that a later start finds it.
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        static string Get(string key)
        {
            return Load().TryGetValue(key, out string value) ? value : null;
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> values = Load();
            values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value = Get(key);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static Color GetColor(string key, Color defaultValue)
        {
            string value = Get(key);
            if (value == null)
            {
                return defaultValue;
            }
            float[] c = System.Array.ConvertAll(value.Split(' '), s => float.Parse(s, CultureInfo.InvariantCulture));
            return new Color(c[0], c[1], c[2], c[3]);
        }

        public static void SetColor(string key, Color value)
        {
            Set(key, string.Join(" ", new[] { value.r, value.g, value.b, value.a }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));
        }
    }
}

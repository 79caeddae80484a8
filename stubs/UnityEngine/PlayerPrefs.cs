// Replacement for UnityEngine.PlayerPrefs and Application: values are kept in a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static Dictionary<string, string[]> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

        /// <summary>The values of the file under the current persistentDataPath, read again when the path changes.</summary>
        static Dictionary<string, string[]> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    loadedFrom = path;
                    values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))
                        : new Dictionary<string, string[]>();
                }
                return values;
            }
        }

        /// <summary>Drops the values held in memory; the next access reads the file again.</summary>
        internal static void Forget() { values = null; }

        static string Get(string key, string type) =>
            Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;

        static void Set(string key, string type, string value)
        {
            Values[key] = new[] { type, value };
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v); }
        public static void SetInt(string key, int value) => Set(key, "i", value.ToString());
        public static string GetString(string key, string defaultValue = "") => Get(key, "s") ?? defaultValue;
        public static void SetString(string key, string value) => Set(key, "s", value);
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class Application
    {
        /// <summary>The folder of saved data: GAME_DATA_DIR, else "save" under the current folder; tests may set it.</summary>
        public static string persistentDataPath { get; set; } =
            Environment.GetEnvironmentVariable("GAME_DATA_DIR") is string d && d != "" ? d : Path.Combine(Directory.GetCurrentDirectory(), "save");
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }
}

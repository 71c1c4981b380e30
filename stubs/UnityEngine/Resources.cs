// Stand-in for the Unity engine (not the engine itself): Resources, TextAsset, PlayerPrefs and scene loading.
// Prefabs are registered by the host's code; text assets are read from Resources/<path>.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public class TextAsset : Object {
        public byte[] bytes;
    }

    public static class Resources {
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance) {
            Object prefab;
            if (prefabs.TryGetValue(path, out prefab) && systemTypeInstance.IsInstanceOfType(prefab))
                return prefab;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (systemTypeInstance == typeof(TextAsset) && File.Exists(file))
                return new TextAsset { name = path, bytes = File.ReadAllBytes(file) };
            return null;
        }
    }

    /// <summary>
    /// Saved values, kept in the file that the host names and written on every change.
    /// </summary>
    public static class PlayerPrefs {
        internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static string file;

        internal static void Open(string path) {
            file = path;
            if (File.Exists(path))
                foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
                    values[line[0]] = line[1] == "int" ? (object)int.Parse(line[2]) : line[2];
        }

        static void Save(string key, object value) {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
        }

        public static int GetInt(string key) {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
        }

        public static void SetInt(string key, int value) {
            Save(key, value);
        }

        public static string GetString(string key) {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : "";
        }

        public static void SetString(string key, string value) {
            Save(key, value);
        }

        public static bool HasKey(string key) {
            return values.ContainsKey(key);
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        /// <summary>
        /// At the end of the frame the scene's objects are destroyed and the scene under that index is built.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) {
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}

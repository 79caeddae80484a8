// Replacement for UnityEngine.Resources and TextAsset: reads the Resources/ folder beside the program; prefabs and art are blank placeholders.
// A prefab placeholder may be described by a small file beside it, <path>.prefab.txt: one line per object,
// "child/path Type Type..." ("." for the prefab itself; Type an engine or game component name, or layer=Name, tag=Name,
// pos=x,y,z for its local position, scale=x,y,z for its local scale).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes => data;
        public string text => Encoding.UTF8.GetString(data);
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly string[] TextExtensions = { ".bytes", ".txt" };
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void Forget() => loaded.Clear();

        /// <summary>The asset at the path, its type given by the file's extension; null when there is no such file.</summary>
        public static Object Load(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (Path.GetFileName(file) == Path.GetFileName(full) + ".prefab.txt") return Load(path, typeof(GameObject));
                if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(full)) continue;
                if (Array.IndexOf(TextExtensions, ext) >= 0) return Load(path, typeof(TextAsset));
                if (ext == ".png" || ext == ".jpg") return Load(path, typeof(Texture2D));
                if (ext == ".wav" || ext == ".mp3" || ext == ".ogg") return Load(path, typeof(AudioClip));
                return Load(path, typeof(GameObject));
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        /// <summary>A TextAsset from a .bytes or .txt file (null if missing); any other type a blank object named after the path.</summary>
        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out Object o) && o) return o;
            if (typeof(TextAsset).IsAssignableFrom(type))
            {
                foreach (string ext in TextExtensions)
                {
                    string file = Path.Combine(Root, path + ext);
                    if (File.Exists(file)) { o = new TextAsset(File.ReadAllBytes(file)); break; }
                }
                if (o == null) return null;
            }
            else if (type == typeof(GameObject) || type == typeof(Object))
                o = Prefab(path);
            else
                o = (Object)Activator.CreateInstance(type, true);
            o.name = Path.GetFileName(path);
            loaded[(path, type)] = o;
            return o;
        }

        /// <summary>A blank prefab, with the children and components that its .prefab.txt lists.</summary>
        static GameObject Prefab(string path)
        {
            var go = new GameObject(Path.GetFileName(path), false);
            string file = Path.Combine(Root, path + ".prefab.txt");
            if (!File.Exists(file)) return go;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                Transform t = go.transform;
                if (parts[0] != ".")
                    foreach (string name in parts[0].Split('/'))
                    {
                        Transform child = t.Find(name);
                        if (child == null)
                        {
                            child = new GameObject(name, false).transform;
                            child.SetParent(t, false);
                        }
                        t = child;
                    }
                for (int i = 1; i < parts.Length; i++)
                    if (parts[i].StartsWith("layer=")) t.gameObject.layer = LayerMask.NameToLayer(parts[i].Substring(6));
                    else if (parts[i].StartsWith("tag=")) t.gameObject.tag = parts[i].Substring(4);
                    else if (parts[i].StartsWith("pos=")) t.localPosition = Vector(parts[i].Substring(4));
                    else if (parts[i].StartsWith("scale=")) t.localScale = Vector(parts[i].Substring(6));
                    else t.gameObject.AddComponent(ComponentType(parts[i]));
            }
            return go;
        }

        static Vector3 Vector(string xyz)
        {
            float[] v = Array.ConvertAll(xyz.Split(','), n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture));
            return new Vector3(v[0], v[1], v[2]);
        }

        static Type ComponentType(string name)
        {
            foreach (var assembly in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(Resources).Assembly).Assemblies)
            {
                Type type = assembly.GetType("UnityEngine." + name) ?? assembly.GetType(name);
                if (type != null) return type;
            }
            throw new TypeLoadException("No component type " + name);
        }

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}

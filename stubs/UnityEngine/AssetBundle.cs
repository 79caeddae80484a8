// Replacement for Unity's AssetBundle and AssetBundleManifest, as plain as the callers allow: a bundle is a folder or a zip of
// plain files, an asset the file named after it (any extension): a TextAsset of its bytes, a blank object of any other type.
// A bundle holding "AssetBundleManifest" gives a manifest; bundles have no dependencies.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> assets = new Dictionary<string, byte[]>();

        /// <summary>The folder or zip at the path; null when there is none (or it is neither).</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            var bundle = new AssetBundle();
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path))
                    bundle.assets[Path.GetFileNameWithoutExtension(file)] = File.ReadAllBytes(file);
                return bundle;
            }
            if (!File.Exists(path))
                return null;
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(path))
                    foreach (ZipArchiveEntry entry in zip.Entries)
                        using (var data = new MemoryStream())
                        {
                            entry.Open().CopyTo(data);
                            bundle.assets[Path.GetFileNameWithoutExtension(entry.Name)] = data.ToArray();
                        }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            return bundle;
        }

        /// <summary>The asset named <paramref name="name"/> (without extension); null when the bundle has none.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            byte[] data;
            if (!assets.TryGetValue(name, out data))
                return null;
            Object asset;
            if (typeof(TextAsset).IsAssignableFrom(typeof(T)))
                asset = new TextAsset(data);
            else if (typeof(T) == typeof(GameObject))
                asset = new GameObject(name, false);
            else
                asset = (Object)System.Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            return (T)asset;
        }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllDependencies(string assetBundleName) => new string[0];
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ResourceLoaderType
{
    TypeResources,
}

public enum ResourceScope
{
    All,
}

/// <summary>
/// Loads assets by path and keeps them in memory. With TypeResources a bundle name is only a
/// label: every asset comes from Resources.Load and nothing needs preparing.
/// </summary>
public class ResourceManagerCenter : SingleMonoBase<ResourceManagerCenter>
{
    readonly Dictionary<string, Object> _assets = new Dictionary<string, Object>();

    public void Init(ResourceLoaderType type)
    {
    }

    public IEnumerator PrepareLoadAsset(string bundleName)
    {
        yield break;
    }

    public T LoadAssetToMemory<T>(string path, string bundleName, ResourceScope scope) where T : Object
    {
        T asset = GetAsset<T>(path, bundleName);
        if (asset == null)
        {
            asset = Resources.Load<T>(path);
            if (asset != null)
            {
                _assets[path] = asset;
            }
        }
        return asset;
    }

    public IEnumerator LoadAssetAsyncToMemory(string path, string bundleName, ResourceScope scope)
    {
        if (GetAsset<Object>(path, bundleName) == null)
        {
            Object asset = Resources.Load(path);
            if (asset != null)
            {
                _assets[path] = asset;
            }
        }
        yield break;
    }

    public T GetAsset<T>(string path, string bundleName) where T : Object
    {
        _assets.TryGetValue(path, out Object asset);
        return asset as T;
    }
}

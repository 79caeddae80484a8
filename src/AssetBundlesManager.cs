/*
 * Loads game data from asset bundles under DownloaderManager.ROOTPATH after a successful download,
 * and otherwise falls back to a prefab spawned through GamePoolManager. Init must run first,
 * because it reads the AssetBundleManifest that LoadAssetBundle later queries for dependencies.
 * Opened bundles are cached by name in m_abDic, so each file is opened at most once per manager.
 * LoadData is the entry point: it either spawns the built-in data prefab, or instantiates the map
 * prefab and deserializes the two property tables from their bundles.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AssetBundlesManager : SingleBase<AssetBundlesManager>
{
    /// <summary>
    /// Cache of opened bundles keyed by bundle name. Entries are never removed, so a bundle stays
    /// loaded for the life of the manager and later requests reuse it.
    /// </summary>
    Dictionary<string, AssetBundle> m_abDic = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Set only by Init when the root bundle loads, and read by every LoadAssetBundle call.
    /// </summary>
    private AssetBundleManifest m_manifest;

    public void Init()
    {
  
        // Without a successful download, no manifest is read and m_manifest stays unset.
        if(!DownloaderManager.IsDownLoadSuccess)
        {
            return;
        }
        BXSDKLogUtil.DebugLog("AssetBundlesManager初始化!");
        // The root bundle has the same name as its folder, so the manifest lives at
        // ROOTPATH/AB/AB. The check below tests that the folder exists, not the file.
        string assetBundlePath = Path.Combine(DownloaderManager.ROOTPATH, "AB/AB");
        if (Directory.Exists(Path.GetDirectoryName(assetBundlePath)))
        {
            BXSDKLogUtil.DebugLog("找到!"+ assetBundlePath);
            AssetBundle abFile = AssetBundle.LoadFromFile(assetBundlePath);
            if (abFile != null)
            {
                BXSDKLogUtil.DebugLog("载入成功!" + assetBundlePath);
                // Unity stores the dependency manifest inside the root bundle under this fixed
                // asset name.
                this.m_manifest = abFile.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            }
            
        }
        else
        {
            BXSDKLogUtil.DebugLog("AssetBundlesManager初始化未找到!" + assetBundlePath);
        }
    }
    /// <summary>
    /// Returns the named bundle, opening it from ROOTPATH/AB on first use. It also opens every
    /// dependency the manifest lists, so that assets referencing those bundles can resolve.
    /// </summary>
    private AssetBundle LoadAssetBundle(string abName)
    {
        AssetBundle res = null;
        if (!this.m_abDic.ContainsKey(abName))
        {
            res = AssetBundle.LoadFromFile(Path.Combine(DownloaderManager.ROOTPATH, "AB/", abName));
            // A null result from LoadFromFile is cached too, so a bundle that failed to open is
            // not opened again on later calls.
            m_abDic[abName] = res;
        }
        else
        {
            res = this.m_abDic[abName];
        }

        // GetAllDependencies returns both direct and indirect dependencies. Each one not yet
        // cached is opened through the recursive call, and the ContainsKey check keeps any bundle
        // from being opened twice.
        string[] depGuids = m_manifest.GetAllDependencies(abName);
        int count = depGuids.Length;
              
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                string dependceBundle = depGuids[i];
                if (!this.m_abDic.ContainsKey(dependceBundle))
                {
                    AssetBundle ab = LoadAssetBundle(dependceBundle);
                    this.m_abDic[dependceBundle] = ab;
                }
            }
        }
        return res;
    }
    /// <summary>
    /// Goes through the bundle cache, so the bundle's dependencies are open before the asset is
    /// read.
    /// </summary>
    public T LoadAsset<T>(string abName, string assetName) where T : UnityEngine.Object
    {
        AssetBundle assetBundle = LoadAssetBundle(abName);
        return assetBundle.LoadAsset<T>(assetName);
    }
    public void LoadData()
    {
        if (!DownloaderManager.IsDownLoadSuccess)
        {
            BXSDKLogUtil.DebugLog("加载失败，读取本地资源");
            LocalData();
            return;
        }
        // The prefab id passed here is the fallback spawned when the map bundle file is missing.
        LoadData(DownloaderManager.mapPath, "tempmapdata", "TempMapData",Global.RES_ID_DATA_ODING5);
        LoadExlData(DownloaderManager.conProPath, "constantsinfostatic", "ConstantsInfoStatic",true);
        LoadExlData(DownloaderManager.proPath, "prototype", "prototype", false);
    }
    /// <summary>
    /// When the bundle file at path exists, instantiates the prefab from it. Otherwise spawns
    /// resPrefabId from the pool, and does nothing when the id is 0, its default.
    /// </summary>
    void LoadData(string path,string abName, string assetName, int resPrefabId = 0)
    {
        if (File.Exists(path))
        {
            BXSDKLogUtil.DebugLog("找到ab路径 从bundle中读取"+ abName + " 路径:"+ path);
            GameObject data = LoadAsset<GameObject>(abName, assetName);
            GameObject.Instantiate(data);
            BXSDKLogUtil.DebugLog("从Bundles中读取成功创建资源");
        }
        else
        {
          if(resPrefabId != 0)
            {
                BXSDKLogUtil.DebugLog("未找到ab路径 从包中读取资源:"+ assetName);
                SingleBase<GamePoolManager>.Instance().Spawn(resPrefabId);
            }

        }
    }
    /// <summary>
    /// Reads a TextAsset table from a bundle. With isCon true, the bytes become PropertyStaticData
    /// and Init is called on it; otherwise they become PropertyData stored on PropertyManager. A
    /// missing file or asset is only logged.
    /// </summary>
    void LoadExlData(string path, string abName, string assetName,bool isCon)
    {
        if (File.Exists(path))
        {
            BXSDKLogUtil.DebugLog("LoadExlData 找到ab路径 从bundle中读取" + abName + " 路径:" + path);
            if (isCon)
            {
                TextAsset data = LoadAsset<TextAsset>(abName, assetName);
                if (data != null)
                {
                    BXSDKLogUtil.DebugLog("找到 " + assetName + "资源");
                    PropertyStaticData propertyStaticData = BXExcelUtil.DeserializeClass<PropertyStaticData>(data.bytes);
                    propertyStaticData.Init();
                }
                else
                {
                    BXSDKLogUtil.DebugLog("未找到" + assetName);
                }
            }
            else
            {
                TextAsset data = LoadAsset<TextAsset>(abName, assetName);
                if (data != null)
                {
                    BXSDKLogUtil.DebugLog("找到 " + assetName + "资源");
                    SingleBase<PropertyManager>.Instance().propertyData = BXExcelUtil.DeserializeClass<PropertyData>(data.bytes);
                }
                else
                {
                    BXSDKLogUtil.DebugLog("未找到" + assetName);
                }
            }
           
            BXSDKLogUtil.DebugLog("从Bundles中读取成功创建资源");
        }
        else
        {
            BXSDKLogUtil.DebugLog("未找到path:" + path);

        }
    }
    /// <summary>
    /// Static, so it needs no bundle state. It spawns the same data prefab that LoadData falls back
    /// to.
    /// </summary>
    public static void LocalData()
    {
        SingleBase<GamePoolManager>.Instance().Spawn(Global.RES_ID_DATA_ODING5);

    }
}

/*
 * Gives singleton access to the prototype config tables. LoadProtoData is a coroutine that waits
 * for the "prototype" bundle, then deserializes PropertyData into propertyData and builds a
 * PropertyStaticData and runs its Init without keeping it. The static GetValue and GetDic helpers
 * reach propertyData through the singleton. Before loading has assigned propertyData they return
 * null, so callers must run LoadProtoData to completion first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class PropertyManager : SingleBase<PropertyManager>
{
    public PropertyData propertyData;
    public IEnumerator LoadProtoData()
    {
        string bundleName = "prototype";
        // The bundle must be prepared before either asset can be read from it, so the loads below
        // wait on this.
        yield return CoroutineManger.GetInstance().StartCoroutine(ResourceManagerCenter.GetInstance().PrepareLoadAsset(bundleName));

        var path = "Data/Prototype/prototype";
        //从包中读配置
        var textAsset = ResourceManagerCenter.GetInstance().LoadAssetToMemory<TextAsset>(path, bundleName, ResourceScope.All);
        // The whole row set, including every group object, comes from this one asset, so a lookup
        // of any type depends on it.
        propertyData = BXExcelUtil.DeserializeClass<PropertyData>(textAsset.bytes);

        path = "Data/Prototype/ConstantsInfoStatic";
        var staticTextAsset = ResourceManagerCenter.GetInstance().LoadAssetToMemory<TextAsset>(path, bundleName, ResourceScope.All);
        var propertyStaticData = BXExcelUtil.DeserializeClass<PropertyStaticData>(staticTextAsset.bytes);
        // The static data object is used only to run Init and is not stored, so anything it sets
        // up must live beyond this method.
        propertyStaticData.Init();
    }
    /// <summary>
    /// <para> 获取对应数据库KEY数组 </para>
    /// T：属性模型
    /// </summary>
    private IDictionary GetPrototypeDic<T>()
    {
        if (propertyData == null)
            return null;
        return propertyData.GetPrototypeDic<T>();
    }
    /// <summary>
    /// <para> 获取对应数据库Modal </para>
    /// T：属性模型
    /// </summary>
    private T GetPrototypeValue<T>(int id) where T : class
    {
        if (propertyData == null)
            return null;
        return propertyData.GetPrototypeValue<T>(id);
    }
    private T GetPrototypeValue<T>(long id) where T : class
    {
        if (propertyData == null)
            return null;
        return propertyData.GetPrototypeValue<T>(id);
    }
    /// <summary>
    /// Returns null only while propertyData is unset. Once data is loaded, a row type with no table
    /// throws instead, because PropertyData indexes a null table.
    /// </summary>
    public static T GetValue<T>(int id) where T : class
    {
        return SingleBase<PropertyManager>.Instance().GetPrototypeValue<T>(id);
    }
	
	public static T GetValue<T>(long id) where T : class
    {
        return SingleBase<PropertyManager>.Instance().GetPrototypeValue<T>(id);
    }
	
    /// <summary>
    /// Returns the whole table, by id.
    /// </summary>
    public static Dictionary<int, T> GetDic<T>() where T : class
    {
        // The cast succeeds when the table found is a Dictionary<int, T>, as the shown tables are,
        // and a null table passes through as null.
        return (Dictionary<int, T>)SingleBase<PropertyManager>.Instance().GetPrototypeDic<T>();
    }
}

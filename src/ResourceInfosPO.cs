/*
 * Defines ResPrefabInfoPO, one prefab entry with path, prefab and bundle names and an int
 * pooltype. It also defines ResourceInfosPO, which holds those entries in an int-keyed dictionary
 * and looks them up by type and id.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract(Name = @"ResPrefabInfoPO")]
public class ResPrefabInfoPO
{

    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name;
    [global::ProtoBuf.ProtoMember(3, Name = @"path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string path;
    [global::ProtoBuf.ProtoMember(4, Name = @"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string prefabName;
    [global::ProtoBuf.ProtoMember(5, Name = @"bundleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bundleName;
    [global::ProtoBuf.ProtoMember(6, Name = @"pooltype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pooltype;
}

[ProtoContract(Name = @"ResourceInfosPO")]
public class ResourceInfosPO
{

    public IDictionary GetPrototypeDic<T>()
    {
        // Only ResPrefabInfoPO is recognised. Any other T gets null, and both GetPrototypeValue
        // overloads then throw NullReferenceException.
        if (typeof(T) == typeof(ResPrefabInfoPO)) return ResPrefabInfoPODic;
        return null;
    }
    public T GetPrototypeValue<T>(int id) where T : class
    {
        var dic = GetPrototypeDic<T>();
        // The non-generic IDictionary indexer returns null for a missing id instead of throwing.
        return dic[id] as T;
    }
    public T GetPrototypeValue<T>(long id) where T : class
    {
        var dic = GetPrototypeDic<T>();
        // Narrowed to int because the keys are int, and a boxed long would never match one.
        return dic[(int)id] as T;
    }
    [global::ProtoBuf.ProtoMember(1, Name = @"ResPrefabInfoPODic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dictionary<int, ResPrefabInfoPO> ResPrefabInfoPODic = new Dictionary<int, ResPrefabInfoPO>();

}

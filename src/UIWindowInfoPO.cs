/*
 * Defines the UIInterfacePO, UIWindowPO and UIBtnEventPO records, and UIWindowInfoPO, which holds
 * one int-keyed dictionary of each. GetPrototypeDic picks a dictionary by type, and
 * GetPrototypeValue looks up an id in it. Interfaces list window ids and button events name a
 * windowId, and nothing here checks that those ids exist.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract(Name = @"UIInterfacePO")]
public class UIInterfacePO
{

    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc;
    [global::ProtoBuf.ProtoMember(3, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name;
    /// <summary>
    /// Repeated ints without IsPacked are written with one tag per element. Deserialization adds
    /// into the list created by the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"windowIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> _windowIds = new List<int>();
  

    [global::ProtoBuf.ProtoMember(5, Name = @"interfacePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string interfacePath;
    [global::ProtoBuf.ProtoMember(6, Name = @"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sceneId;

    /// <summary>
    /// Returns the same list object, not a copy, so changes made through it are what gets
    /// serialized next.
    /// </summary>
    public List<int> windowIds
    {
        get { return _windowIds; }
    }

}

[ProtoContract(Name = @"UIWindowPO")]
public class UIWindowPO
{

    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc;
    [global::ProtoBuf.ProtoMember(3, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name;
    [global::ProtoBuf.ProtoMember(4, Name = @"packageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string packageName;
    /// <summary>
    /// focus, sortingOrder, bannerType and nativeType are plain ints whose values are not checked
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name = @"focus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int focus;
    [global::ProtoBuf.ProtoMember(6, Name = @"sortingOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sortingOrder;
    [global::ProtoBuf.ProtoMember(7, Name = @"bannerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bannerType;
    [global::ProtoBuf.ProtoMember(8, Name = @"nativeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nativeType;
}

[ProtoContract(Name = @"UIBtnEventPO")]
public class UIBtnEventPO
{

    [global::ProtoBuf.ProtoMember(1, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id;
    [global::ProtoBuf.ProtoMember(2, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc;
    [global::ProtoBuf.ProtoMember(3, Name = @"windowId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int windowId;
    [global::ProtoBuf.ProtoMember(4, Name = @"eventName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string eventName;
    [global::ProtoBuf.ProtoMember(5, Name = @"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventType;
    /// <summary>
    /// Uses the same repeated-int layout as windowIds: one varint per element, read into the
    /// initialized list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name = @"eventParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> _eventParam = new List<int>();
  

    /// <summary>
    /// Exposes the backing list directly, so every caller shares it and can modify it.
    /// </summary>
    public List<int> eventParam
    {
        get { return _eventParam; }
    }

}


[ProtoContract(Name = @"UIWindowInfoPO")]
public class UIWindowInfoPO
{

    public IDictionary GetPrototypeDic<T>()
    {
        var type = typeof(T);
        // Types are compared exactly, so a subclass of one of these records gets null.
        if (type == typeof(UIInterfacePO)) return UIInterfacePODic;
        if (type == typeof(UIWindowPO)) return UIWindowPODic;
        if (type == typeof(UIBtnEventPO)) return UIBtnEventPODic;
        // Any other T ends here, and the GetPrototypeValue overloads then throw
        // NullReferenceException.
        return null;
    }
    public T GetPrototypeValue<T>(int id) where T : class
    {
        var dic = GetPrototypeDic<T>();
        // The non-generic IDictionary indexer returns null for an absent id.
        return dic[id] as T;
    }
    public T GetPrototypeValue<T>(long id) where T : class
    {
        var dic = GetPrototypeDic<T>();
        // Cast to int first because a boxed long never matches an int key. Without overflow
        // checking, 4294967297 becomes 1.
        return dic[(int)id] as T;
    }
    /// <summary>
    /// The three dictionaries use tags 1 to 3 and start empty, so a stream without one of them
    /// leaves that dictionary empty, not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"UIInterfacePODic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dictionary<int, UIInterfacePO> UIInterfacePODic = new Dictionary<int, UIInterfacePO>();

    [global::ProtoBuf.ProtoMember(2, Name = @"UIWindowPODic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dictionary<int, UIWindowPO> UIWindowPODic = new Dictionary<int, UIWindowPO>();

    [global::ProtoBuf.ProtoMember(3, Name = @"UIBtnEventPODic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dictionary<int, UIBtnEventPO> UIBtnEventPODic = new Dictionary<int, UIBtnEventPO>();
}

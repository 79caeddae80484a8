/*
 * Protobuf-net contracts for the config data that PropertyManager deserializes. PropertyData is
 * the root: it holds eleven int-keyed row tables directly, plus five group objects that each hold
 * further int-keyed tables. A lookup by row type goes through PropertyData.GetPrototypeDic, which
 * compares typeof(T) with its own tables first and then asks each group in a fixed order until one
 * answers; GetPrototypeValue then indexes that table with an int id. The row classes are plain
 * field bags whose ProtoMember numbers fix the wire layout, so those numbers must stay stable for
 * existing data to load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using ProtoBuf;
using System.Collections;



#region Modal_PropertyData
/// <summary>
/// The root contract: its direct tables and group objects share one tag space, in which each number
/// from 1 to 16 is used exactly once.
/// </summary>
[ProtoContract()]
public class PropertyData
{
    /// <summary>
    /// 构建key-value字典数组(必须)
    /// </summary>
    [ProtoMember(1)]
    public Dictionary<int, AchievementInfoPO> AchievementInfoPODic = new Dictionary<int, AchievementInfoPO>();
    /// <summary>
    /// Tags skip 2, 5, 7 and 13 here because those numbers belong to the group fields declared
    /// below; reusing or renumbering one would stop stored data from mapping to the right field.
    /// </summary>
    [ProtoMember(3)]
    public Dictionary<int, DroneInfoPO> DroneInfoPODic = new Dictionary<int, DroneInfoPO>();
    [ProtoMember(4)]
    public Dictionary<int, EffectInfoPO> EffectInfoPODic = new Dictionary<int, EffectInfoPO>();
    [ProtoMember(6)]
    public Dictionary<int, HitRateInfoPO> HitRateInfoPODic = new Dictionary<int, HitRateInfoPO>();
    [ProtoMember(8)]
    public Dictionary<int, MedalInfoPO> MedalInfoPODic = new Dictionary<int, MedalInfoPO>();
    [ProtoMember(9)]
    public Dictionary<int, OnlineInfoPO> OnlineInfoPODic = new Dictionary<int, OnlineInfoPO>();
    [ProtoMember(10)]
    public Dictionary<int, PendantInfoPO> PendantInfoPODic = new Dictionary<int, PendantInfoPO>();
    [ProtoMember(11)]
    public Dictionary<int, PropInfoPO> PropInfoPODic = new Dictionary<int, PropInfoPO>();
    [ProtoMember(12)]
    public Dictionary<int, RadPacketInfoPO> RadPacketInfoPODic = new Dictionary<int, RadPacketInfoPO>();
    [ProtoMember(14)]
    public Dictionary<int, SignInfoPO> SignInfoPODic = new Dictionary<int, SignInfoPO>();
    [ProtoMember(15)]
    public Dictionary<int, SoundInfoPO> SoundInfoPODic = new Dictionary<int, SoundInfoPO>();

    /// <summary>
    /// 十八般兵器(不必须，分类用)
    /// </summary>
    [ProtoMember(2)]
    public BanHaoInfosPO BanHaoInfosPO;
    /// <summary>
    /// 十八般兵器(不必须，分类用)
    /// </summary>
    [ProtoMember(5)]
    public GunInfosPO GunInfosPO;
    /// <summary>
    /// 十八般兵器(不必须，分类用)
    /// </summary>
    [ProtoMember(7)]
    public LevelInfosPO LevelInfosPO;
    /// <summary>
    /// 十八般兵器(不必须，分类用)
    /// </summary>
    [ProtoMember(13)]
    public ResourceInfosPO ResourceInfosPO;
    /// <summary>
    /// 十八般兵器(不必须，分类用)
    /// </summary>
    [ProtoMember(16)]
    public UIWindowInfoPO UIWindowInfoPO;
    /// <summary>
    /// Maps T to its table by exact type match, so a subclass of a row type finds nothing. The
    /// eleven direct tables are checked first, then the five groups in field order, and the first
    /// non-null answer wins; a type known nowhere returns null. Each group is called without a null
    /// check, so every group field must have been deserialized. If BanHaoInfosPO is missing, even a
    /// GunInfoPO lookup throws NullReferenceException.
    /// </summary>
    public IDictionary GetPrototypeDic<T>()
    {
        Type type = typeof(T);

        //是否是key-value字典数据
        if (type == typeof(AchievementInfoPO))
        {
            return AchievementInfoPODic;
        }
        if (type == typeof(DroneInfoPO))
        {
            return DroneInfoPODic;
        }
        if (type == typeof(EffectInfoPO))
        {
            return EffectInfoPODic;
        }
        if (type == typeof(HitRateInfoPO))
        {
            return HitRateInfoPODic;
        }
        if (type == typeof(MedalInfoPO))
        {
            return MedalInfoPODic;
        }
        if (type == typeof(OnlineInfoPO))
        {
            return OnlineInfoPODic;
        }
        if (type == typeof(PendantInfoPO))
        {
            return PendantInfoPODic;
        }
        if (type == typeof(PropInfoPO))
        {
            return PropInfoPODic;
        }
        if (type == typeof(RadPacketInfoPO))
        {
            return RadPacketInfoPODic;
        }
        if (type == typeof(SignInfoPO))
        {
            return SignInfoPODic;
        }
        if (type == typeof(SoundInfoPO))
        {
            return SoundInfoPODic;
        }
        //是否拥有排序数据
        IDictionary result = null;
        // This point is reached only for types not held directly. For example, LevelInfoPO gets
        // null from the BanHao and Gun groups before LevelInfosPO returns its table.
        result = BanHaoInfosPO.GetPrototypeDic<T>();
        if (result != null)
            return result;

        result = GunInfosPO.GetPrototypeDic<T>();
        if (result != null)
            return result;

        result = LevelInfosPO.GetPrototypeDic<T>();
        if (result != null)
            return result;

        result = ResourceInfosPO.GetPrototypeDic<T>();
        if (result != null)
            return result;

        result = UIWindowInfoPO.GetPrototypeDic<T>();
        if (result != null)
            return result;

        // Callers that index this result, such as GetPrototypeValue, throw on this null rather
        // than passing it on.
        return null;
    }
    /// <summary>
    /// The non-generic IDictionary indexer of Dictionary returns null for a missing key instead of
    /// throwing, so an unknown id gives null. An unknown type throws, because the null table is
    /// indexed. The "as" cast gives null if the row is not a T.
    /// </summary>
    public T GetPrototypeValue<T>(int id) where T : class
    {
        return GetPrototypeDic<T>()[id] as T;
    }
    /// <summary>
    /// (int)id is an unchecked narrowing, so ids outside the int range wrap; for example,
    /// 4294967297 becomes 1 and reads row 1.
    /// </summary>
    public T GetPrototypeValue<T>(long id) where T : class
    {
        // The tables are keyed by int, and a boxed long never matches an int key.
        return GetPrototypeDic<T>()[(int)id] as T;
    }
}
#endregion

#region Achievement Modal
/// <summary>
/// One row of the direct achievement table. The two int lists are carried on the wire by the public
/// fields _nums and _drops, and exposed again through read-only properties.
/// </summary>
[ProtoContract()]
public class AchievementInfoPO
{
    [ProtoMember(1)]
    public int      id;
    [ProtoMember(2)]
    public string   des;
    [ProtoMember(3)] 
    public List<int> _nums = new List<int>();
    /// <summary>
    /// nums returns the _nums list object itself, so changes made through it alter the loaded
    /// table; the initializer gives an empty list rather than null when a row has no values.
    /// </summary>
    public List<int> nums { get { return _nums;}}
    [ProtoMember(4)] 
    public List<int> _drops = new List<int>();
    /// <summary>
    /// drops shares _drops in the same way as nums shares _nums.
    /// </summary>
    public List<int> drops { get { return _drops; } }
}
#endregion

#region BanHao Modal
/// <summary>
/// One row of BanHaoInfosPO.BanHaoInfoPODic. It is reached only through the BanHao group, not
/// through a direct PropertyData table.
/// </summary>
[ProtoContract()]
public class BanHaoInfoPO
{
    [ProtoMember(1)]
    public int      id;
    [ProtoMember(2)]
    public string   accountId;
    [ProtoMember(3)]
    public int      userType;
    [ProtoMember(4)]
    public int      levelId;
    [ProtoMember(5)]
    public int      goldNum;
    [ProtoMember(6)]
    public int      loginDay;
}

/// <summary>
/// One row of BanHaoAwardInfoPODic, found through the same BanHao group as BanHaoInfoPO.
/// </summary>
[ProtoContract()]
public class BanHaoAwardInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public int userType;
    [ProtoMember(3)]
    public int awardType;
    [ProtoMember(4)]
    public int awardValue;
}

/// <summary>
/// Holds the two BanHao tables. PropertyData asks this group first among the five, so its types are
/// resolved before Gun or Level are consulted.
/// </summary>
[ProtoContract()]
public class BanHaoInfosPO
{
    /// <summary>
    /// 构建key-value字典数组(必须)
    /// </summary>
    [ProtoMember(1)]
    public Dictionary<int, BanHaoInfoPO> BanHaoInfoPODic = new Dictionary<int, BanHaoInfoPO>();
    [ProtoMember(2)]
    public Dictionary<int, BanHaoAwardInfoPO> BanHaoAwardInfoPODic = new Dictionary<int, BanHaoAwardInfoPO>();
    /// <summary>
    /// Returns a table only for the exact types BanHaoInfoPO and BanHaoAwardInfoPO. Any other type
    /// gets null, which tells PropertyData to try the next group.
    /// </summary>
    public IDictionary GetPrototypeDic<T>()
    {
        Type type = typeof(T);

        //是否是key-value字典数据
        if (type == typeof(BanHaoInfoPO))
        {
            return BanHaoInfoPODic;
        }
        if (type == typeof(BanHaoAwardInfoPO))
        {
            return BanHaoAwardInfoPODic;
        }
        return null;
    }
    /// <summary>
    /// A type outside this group throws NullReferenceException, because the null table is indexed;
    /// a missing id yields null through the IDictionary indexer.
    /// </summary>
    public T GetPrototypeValue<T>(int id) where T : class
    {
        return GetPrototypeDic<T>()[id] as T;
    }
    /// <summary>
    /// Behaves as the int overload after an unchecked narrowing, so large ids wrap before the
    /// lookup.
    /// </summary>
    public T GetPrototypeValue<T>(long id) where T : class
    {
        return GetPrototypeDic<T>()[(int)id] as T;
    }
}
#endregion

#region Drone Modal
/// <summary>
/// One drone row, with tags running from 1 to 36 without gaps. Its two list members, defLevel and
/// setPos, use the same public-field-plus-property pattern as AchievementInfoPO.
/// </summary>
[ProtoContract()]
public class DroneInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string name;
    [ProtoMember(3)]
    public string des;
    [ProtoMember(4)]
    public float energyConsume;
    [ProtoMember(5)]
    public float speed;
    [ProtoMember(6)]
    public float hangSpeed;
    [ProtoMember(7)]
    public float bulletCell;
    [ProtoMember(8)]
    public float distanceY;
    [ProtoMember(9)]
    public float distanceX;
    [ProtoMember(10)]
    public int suitId;
    [ProtoMember(11)]
    public int resId;
    [ProtoMember(12)]
    public float atk;
    [ProtoMember(13)]
    public int sound_fly;
    [ProtoMember(14)]
    public int sound_fire;
    [ProtoMember(15)]
    public int unlockType;
    [ProtoMember(16)]
    public string kill_des;
    [ProtoMember(17)]
    public float unlockodds;
    [ProtoMember(18)]
    public List<int> _defLevel = new List<int>();
    /// <summary>
    /// defLevel hands out _defLevel itself, so callers share the loaded list.
    /// </summary>
    public List<int> defLevel { get { return _defLevel; } }
    [ProtoMember(19)]
    public string icon_skin;
    [ProtoMember(20)]
    public string icon_bar_bg;
    [ProtoMember(21)]
    public string icon_bar;
    [ProtoMember(22)]
    public float setScale;
    [ProtoMember(23)]
    public List<float> _setPos = new List<float>();
    /// <summary>
    /// setPos is a float list whose length is whatever the data holds; nothing here fixes how many
    /// entries it has.
    /// </summary>
    public List<float> setPos { get { return _setPos; } }
    [ProtoMember(24)]
    public int prop_Fire;
    [ProtoMember(25)]
    public int prop_Power;
    [ProtoMember(26)]
    public int prop_Firingrate;
    [ProtoMember(27)]
    public int addAtk;
    [ProtoMember(28)]
    public float bulletSpeed;
    [ProtoMember(29)]
    public int bulletType;
    [ProtoMember(30)]
    public int specialType;
    [ProtoMember(31)]
    public float boomRange;
    [ProtoMember(32)]
    public float boomForce;
    [ProtoMember(33)]
    public float criticalRatio;
    [ProtoMember(34)]
    public float criticalMulti;
    [ProtoMember(35)]
    public float addShootSpeed;
    [ProtoMember(36)]
    public float addHangSpeed;
}
#endregion

#region Effect Modal
/// <summary>
/// One row of the direct effect table, stored under tag 4 of PropertyData.
/// </summary>
[ProtoContract()]
public class EffectInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string tip;
    [ProtoMember(3)]
    public int resId;
    [ProtoMember(4)]
    public int audioId;
    [ProtoMember(5)]
    public int breakId;
}
#endregion

#region Gun Modal
/// <summary>
/// One gun row, with tags from 1 to 38. Its only lists, defLevel and setPos, follow the shared-list
/// pattern, and the rows are reached through GunInfosPO rather than a direct table.
/// </summary>
[ProtoContract()]
public class GunInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string name;
    [ProtoMember(3)]
    public string des;
    [ProtoMember(4)]
    public int resbId;
    [ProtoMember(5)]
    public int suitId;
    [ProtoMember(6)]
    public string icon_skin;
    [ProtoMember(7)]
    public string icon_bar_bg;
    [ProtoMember(8)]
    public string icon_bar;
    [ProtoMember(9)]
    public int type;
    [ProtoMember(10)]
    public int bulletType;
    [ProtoMember(11)]
    public int specialType;
    [ProtoMember(12)]
    public float boomRange;
    [ProtoMember(13)]
    public float boomForce;
    [ProtoMember(14)]
    public int tryGun;
    [ProtoMember(15)]
    public float unlockodds;
    [ProtoMember(16)]
    public string kill_des;
    [ProtoMember(17)]
    public List<int> _defLevel = new List<int>();
    /// <summary>
    /// Returns _defLevel itself rather than a copy.
    /// </summary>
    public List<int> defLevel { get { return _defLevel; } }
    [ProtoMember(18)]
    public float bulletSpeed;
    [ProtoMember(19)]
    public float atk;
    [ProtoMember(20)]
    public int capacity;
    [ProtoMember(21)]
    public float motility;
    [ProtoMember(22)]
    public float firingRate;
    [ProtoMember(23)]
    public float loadSpeed;
    [ProtoMember(24)]
    public float shakeRange;
    [ProtoMember(25)]
    public float shakeTime;
    [ProtoMember(26)]
    public int sound_gun_charge;
    [ProtoMember(27)]
    public int sound_gun_fire;
    [ProtoMember(28)]
    public float animAimSpeed;
    [ProtoMember(29)]
    public int bulletResId;
    [ProtoMember(30)]
    public float setScale;
    [ProtoMember(31)]
    public List<float> _setPos = new List<float>();
    /// <summary>
    /// Returns _setPos itself, so edits made through it change the loaded data.
    /// </summary>
    public List<float> setPos { get { return _setPos; } }
    [ProtoMember(32)]
    public int aimImg;
    [ProtoMember(33)]
    public int aimAlpha;
    [ProtoMember(34)]
    public float aimScale;
    [ProtoMember(35)]
    public int aimHide;
    [ProtoMember(36)]
    public float fieldOfView;
    [ProtoMember(37)]
    public float cameraSpeed;
    [ProtoMember(38)]
    public int cameraRot;
}

/// <summary>
/// A group with a single table; PropertyData asks it second, after BanHao.
/// </summary>
[ProtoContract()]
public class GunInfosPO
{
    /// <summary>
    /// 构建key-value字典数组(必须)
    /// </summary>
    [ProtoMember(1)]
    public Dictionary<int, GunInfoPO> GunInfoPODic = new Dictionary<int,GunInfoPO>();
    /// <summary>
    /// Only the exact type GunInfoPO gets a table; every other type returns null, so PropertyData
    /// moves on to the Level group.
    /// </summary>
    public IDictionary GetPrototypeDic<T>()
    {
        Type type = typeof(T);

        //是否是key-value字典数据
        if (type == typeof(GunInfoPO))
        {
            return GunInfoPODic;
        }
        return null;
    }
    /// <summary>
    /// Indexing the null table throws for any type other than GunInfoPO, and a missing id gives
    /// null.
    /// </summary>
    public T GetPrototypeValue<T>(int id) where T : class
    {
        return GetPrototypeDic<T>()[id] as T;
    }
    /// <summary>
    /// Same lookup as the int overload after narrowing id to int.
    /// </summary>
    public T GetPrototypeValue<T>(long id) where T : class
    {
        return GetPrototypeDic<T>()[(int)id] as T;
    }
}
#endregion

#region HitRate Modal
/// <summary>
/// One row of the direct HitRateInfoPODic table, holding a name, an image string and an int min and
/// max, read as stored.
/// </summary>
[ProtoContract()]
public class HitRateInfoPO
{
    [ProtoMember(1)]
    public int      id;
    [ProtoMember(2)]
    public string   name;
    [ProtoMember(3)]
    public string   image;
    [ProtoMember(4)]
    public int      min;
    [ProtoMember(5)]
    public int      max;
}
#endregion

#region LevelInfo Modal
/// <summary>
/// One level row with three list members. custom_levelName and custom_levelNameNew are separate
/// string lists under tags 4 and 5, and tutorialAudio is an int list under tag 6.
/// </summary>
[ProtoContract()]
public class LevelInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public int loadId;
    [ProtoMember(3)]
    public int page;
    [ProtoMember(4)]
    public List<string> _custom_levelName = new List<string>();
    /// <summary>
    /// The property shares the underlying list with the field, as the other list properties do.
    /// </summary>
    public List<string> custom_levelName { get { return _custom_levelName; } }
    [ProtoMember(5)]
    public List<string> _custom_levelNameNew = new List<string>();
    public List<string> custom_levelNameNew { get { return _custom_levelNameNew; } }

    [ProtoMember(6)]
    public List<int> _tutorialAudio = new List<int>();
    /// <summary>
    /// tutorialAudio returns _tutorialAudio itself, and it is empty rather than null for a row
    /// without entries.
    /// </summary>
    public List<int> tutorialAudio { get { return _tutorialAudio; } }
    [ProtoMember(7)]
    public int sceneType;
    [ProtoMember(8)]
    public string sceneName;
    [ProtoMember(9)]
    public int awardGold;
    [ProtoMember(10)]
    public int enemyALife;
}

/// <summary>
/// One row of the Level group's second table, with only float values after the id.
/// </summary>
[ProtoContract()]
public class LevelPhysxInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public float boomRange;
    [ProtoMember(3)]
    public float boomForce;
    [ProtoMember(4)]
    public float boomTrigger;
    [ProtoMember(5)]
    public float breakForce;
    [ProtoMember(6)]
    public float roleHeavyHit;
    [ProtoMember(7)]
    public float roleGround;
    [ProtoMember(8)]
    public float roleGravity;
    [ProtoMember(9)]
    public float roleFall;
    [ProtoMember(10)]
    public float cameraXLow;
    [ProtoMember(11)]
    public float cameraXHigh;
    [ProtoMember(12)]
    public float cameraYLow;
    [ProtoMember(13)]
    public float cameraYHigh;
}

/// <summary>
/// One row of ChallengeInfoPODic, reached through the Level group under tag 3.
/// </summary>
[ProtoContract()]
public class ChallengeInfoPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public int loadId;
    [ProtoMember(3)]
    public int page;
    [ProtoMember(4)]
    public int sceneType;
    [ProtoMember(5)]
    public string sceneName;
    [ProtoMember(6)]
    public int enemyALife;
    [ProtoMember(7)]
    public int openLevel;
    [ProtoMember(8)]
    public int bullet;
    [ProtoMember(9)]
    public int awardGunId;
    [ProtoMember(10)]
    public int awardAcc;
}

/// <summary>
/// One row of LevelProgressPODic, the Level group's fourth table.
/// </summary>
[ProtoContract()]
public class LevelProgressPO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public int level;
    [ProtoMember(3)]
    public string icon;
}

/// <summary>
/// Holds the four level-related tables. PropertyData consults this group third, after BanHao and
/// Gun, and before the Resource and UIWindow groups.
/// </summary>
[ProtoContract()]
public class LevelInfosPO
{
    /// <summary>
    /// 构建key-value字典数组(必须)
    /// </summary>
    [ProtoMember(1)]
    public Dictionary<int, LevelInfoPO> LevelInfoPODic = new Dictionary<int, LevelInfoPO>();
    [ProtoMember(2)]
    public Dictionary<int, LevelPhysxInfoPO> LevelPhysxInfoPODic = new Dictionary<int, LevelPhysxInfoPO>();
    [ProtoMember(3)]
    public Dictionary<int, ChallengeInfoPO> ChallengeInfoPODic = new Dictionary<int, ChallengeInfoPO>();
    [ProtoMember(4)]
    public Dictionary<int, LevelProgressPO> LevelProgressPODic = new Dictionary<int, LevelProgressPO>();
    /// <summary>
    /// Matches the exact type against the four Level tables and returns null for any other type.
    /// </summary>
    public IDictionary GetPrototypeDic<T>()
    {
        Type type = typeof(T);

        //是否是key-value字典数据
        if (type == typeof(LevelInfoPO))
        {
            return LevelInfoPODic;
        }
        if (type == typeof(LevelPhysxInfoPO))
        {
            return LevelPhysxInfoPODic;
        }
        if (type == typeof(ChallengeInfoPO))
        {
            return ChallengeInfoPODic;
        }
        if (type == typeof(LevelProgressPO))
        {
            return LevelProgressPODic;
        }
        return null;
    }
    /// <summary>
    /// A type outside the four tables throws when the null table is indexed, and a missing id gives
    /// null.
    /// </summary>
    public T GetPrototypeValue<T>(int id) where T : class
    {
        return GetPrototypeDic<T>()[id] as T;
    }
    /// <summary>
    /// Same lookup as the int overload after an unchecked narrowing of id.
    /// </summary>
    public T GetPrototypeValue<T>(long id) where T : class
    {
        return GetPrototypeDic<T>()[(int)id] as T;
    }
}
#endregion

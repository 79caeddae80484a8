/*
 * Keeps one object pool per PoolType for prefabs listed in the ResPrefabInfoPO table. Create has
 * to run first: it makes the pools and preloads effect and bullet prefabs. Spawn and SpawnAsync
 * look up a resource id: PoolType.none makes a fresh clone, while other types spawn from their
 * pool by prefab name. Either way the object is tagged with a ResPrefabId, which UnSpawn reads to
 * destroy it or return it to its pool. Dispose empties and destroys every pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// spawn object
/// </summary>
public class GamePoolManager : SingleBase<GamePoolManager>
{
    /// <summary>
    /// Indexing a type that has no pool throws KeyNotFoundException.
    /// </summary>
    private Dictionary<PoolType, ObjectPoolRoot> _pools = new Dictionary<PoolType, ObjectPoolRoot>();

    public override void Dispose()
    {
        foreach (var value in _pools.Values)
        {
            value.DespawnAll();
            value.DestroyPool();
        }
        _pools.Clear();
    }

    public IEnumerator AddAsyncPoolObjcet(PoolType type, int resId, System.Action<int> complete, int count = 1)
    {
        yield return SingleBase<ResPrefabManager>.Instance().GetAsyncToMemory(resId, delegate (GameObject memory)
         {
             // Nothing is added when loading fails or the prefab is already pooled, but complete
             // is still called with resId, so callers have to check for themselves that it loaded.
             if (memory != null && !_pools[type].IsCreatePool(memory.transform))
             {
                 AddPool(_pools[type], memory, count);
             }
             complete(resId);
         });
    }

    public IEnumerator AddAsyncEffectObj(int resId, System.Action<int> complete)
    {
        yield return AddAsyncPoolObjcet(PoolType.effect, resId, complete);
    }

    public void AddPoolObjcet(PoolType type, int resId, int count = 1)
    {
        var memory = SingleBase<ResPrefabManager>.Instance().GetToMemory(resId);
        if (!_pools[type].IsCreatePool(memory.transform))
        {
            AddPool(_pools[type], memory, count);
        }
    }

    public IEnumerator Create()
    {
        // Pools exist only for PoolType values 0 to 3, each named after its enum name; _pools.Add
        // throws if Create runs twice without Dispose in between.
        for (int i = 0; i < 4; i++)
        {
            _pools.Add((PoolType)i, CreatePool(((PoolType)i).ToString()));
        }
        BXDebugUtil.StartCacheTime();
        foreach (ResPrefabInfoPO info in PropertyManager.GetDic<ResPrefabInfoPO>().Values)
        {
            PoolType pool = (PoolType)info.pooltype;
            // Only effect and bullet prefabs are preloaded here; prefabs of other types are added
            // to their pools only through AddPoolObjcet or AddAsyncPoolObjcet.
            if (pool == PoolType.effect || pool == PoolType.bullet)
            {
                AddPoolObjcet(pool, info.id);
            }
        }
        BXDebugUtil.EndCacheTime("载入global res");
        yield break;
    }

    public Transform Spawn(int resId, Transform parent)
    {
        Transform _transform = Spawn(resId);
        // The parent is set only when the spawn succeeded; an unknown id returns null.
        if (_transform != null) _transform.SetParent(parent);

        return _transform;
    }

    /// <summary>
    /// 异步加载新的
    /// </summary>
    public void SpawnAsync(int resId, System.Action<Transform> action)
    {
        // An unknown id, or a prefab that fails to load, calls action with null, so callers must
        // handle a null Transform.
        ResPrefabInfoPO po = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        if (po == null)
        {
            Debug.Log("res id = null:" + resId);
            action(null);
            return;
        }

        PoolType type = (PoolType)po.pooltype;
        if (type == PoolType.none)
        {
            // For PoolType.none, the prefab loads on the shared coroutine runner and action runs
            // later with a fresh clone; pooled types spawn at once, and action runs before
            // SpawnAsync returns.
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleBase<ResPrefabManager>.Instance().GetAsyncToMemory(po.id, delegate (GameObject org)
              {
                  if (org == null)
                  {
                      action(null);
                      return;
                  }
                  Transform instantiate = GameObject.Instantiate(org.transform);
                  // UnSpawn needs this tag to find the object's pool, so every spawned object gets
                  // it.
                  ResPrefabId idInfo = BXMonoUtil.GetOrAddComponent<ResPrefabId>(instantiate);
                  idInfo.resId = resId;
                  idInfo.obj = instantiate.gameObject;
                  action(instantiate);
              }));
            return;
        }

        Transform _transform = _pools[type].Spawn(po.prefabName);
        ResPrefabId _idInfo = BXMonoUtil.GetOrAddComponent<ResPrefabId>(_transform);
        _idInfo.resId = resId;
        _idInfo.obj = _transform.gameObject;
        action(_transform);
    }

    public Transform Spawn(int resId)
    {
        ResPrefabInfoPO po = PropertyManager.GetValue<ResPrefabInfoPO>(resId);
        if (po == null)
        {
            Debug.Log("res id = null:" + resId);
            return null;
        }

        PoolType type = (PoolType)po.pooltype;
        Transform _transform;
        if (type == PoolType.none)
        {
            // The prefab is loaded synchronously and cloned, so each call makes a new object that
            // UnSpawn destroys rather than pools.
            _transform = GameObject.Instantiate(SingleBase<ResPrefabManager>.Instance().GetToMemory(po.id).transform);
        }
        else
        {
            _transform = _pools[type].Spawn(po.prefabName);
        }

        ResPrefabId _idInfo = BXMonoUtil.GetOrAddComponent<ResPrefabId>(_transform);
        _idInfo.resId = resId;
        _idInfo.obj = _transform.gameObject;
        return _transform;
    }

    public void UnSpawn(Transform obj)
    {
        try
        {
            // The pool type comes from the tag's resId. A missing ResPrefabId or table entry
            // throws inside the try, is logged, and the object is left where it is.
            PoolType type = (PoolType)PropertyManager.GetValue<ResPrefabInfoPO>(obj.GetComponent<ResPrefabId>().resId).pooltype;
            if (type == PoolType.none)
            {
                GameObject.Destroy(obj.gameObject);
            }
            else
            {
                // Reparenting under the pool root comes before Despawn, so a returned object no
                // longer follows its old parent.
                obj.SetParent(_pools[type].transform);
                _pools[type].Despawn(obj);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("UnSpawn error:" + ex.ToString());
        }
    }

    ObjectPoolRoot CreatePool(string name)
    {
        return SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool(name);
    }

    void AddPool(ObjectPoolRoot pool, GameObject memory, int count = 1)
    {
        pool.Create(memory.transform, count);
    }
}

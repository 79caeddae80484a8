/*
 * Each pooled copy sits in exactly one place: a pool's free list while inactive, or the _spawned
 * map while handed out. The manager only makes pool roots as its children; all bookkeeping lives
 * in each ObjectPoolRoot.
 */
using System.Collections.Generic;
using UnityEngine;

public enum PoolType
{
    none = -1,
    effect = 0,
    bullet = 1,
    role = 2,
    prop = 3,
}

/// <summary>
/// Makes object pools, each on its own child object.
/// </summary>
public class ObjectPoolManager : SingleMonoBase<ObjectPoolManager>
{
    public ObjectPoolRoot CreateNullPool(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform);
        return go.AddComponent<ObjectPoolRoot>();
    }
}

/// <summary>
/// Keeps inactive copies of prefabs under its object, one list per prefab name. Spawn hands out a
/// free copy (or makes one) and activates it; Despawn deactivates it and frees it again.
/// </summary>
public class ObjectPoolRoot : MonoBehaviour
{
    class Pool
    {
        public Transform prefab;
        public List<Transform> free = new List<Transform>();
    }

    /// <summary>
    /// Keyed by prefab name, so two prefabs sharing a name share one pool, and the first one
    /// registered is what gets copied.
    /// </summary>
    readonly Dictionary<string, Pool> _pools = new Dictionary<string, Pool>();
    readonly Dictionary<Transform, Pool> _spawned = new Dictionary<Transform, Pool>();

    public bool IsCreatePool(Transform prefab)
    {
        return _pools.ContainsKey(prefab.name);
    }

    public void Create(Transform prefab, int count = 1)
    {
        if (!_pools.TryGetValue(prefab.name, out Pool pool))
        {
            pool = new Pool { prefab = prefab };
            _pools.Add(prefab.name, pool);
        }
        for (int i = 0; i < count; i++)
        {
            pool.free.Add(NewCopy(pool));
        }
    }

    public Transform Spawn(Transform prefab)
    {
        if (!IsCreatePool(prefab))
        {
            Create(prefab, 0);
        }
        return Spawn(prefab.name);
    }

    public Transform Spawn(string prefabName)
    {
        // Throws KeyNotFoundException when no pool has this name; the Transform overload creates
        // the pool first.
        Pool pool = _pools[prefabName];
        Transform copy = null;
        // Pops from the end and drops copies destroyed while parked, which Unity's null check
        // reports as null.
        while (copy == null && pool.free.Count > 0)
        {
            copy = pool.free[pool.free.Count - 1];
            pool.free.RemoveAt(pool.free.Count - 1);
        }
        if (copy == null)
        {
            copy = NewCopy(pool);
        }
        _spawned[copy] = pool;
        copy.gameObject.SetActive(true);
        return copy;
    }

    public void Despawn(Transform obj)
    {
        // A second Despawn of the same copy finds no record and returns, so a copy never lands in
        // free twice.
        if (obj == null || !_spawned.TryGetValue(obj, out Pool pool))
        {
            return;
        }
        _spawned.Remove(obj);
        obj.gameObject.SetActive(false);
        pool.free.Add(obj);
    }

    public void DespawnAll()
    {
        // Keys are copied first because Despawn removes from _spawned during the loop.
        foreach (Transform obj in new List<Transform>(_spawned.Keys))
        {
            if (obj == null)
            {
                _spawned.Remove(obj);
                continue;
            }
            // Handed-out copies may have been reparented; this brings each back under the root.
            obj.SetParent(transform);
            Despawn(obj);
        }
    }

    public void DestroyPool()
    {
        _pools.Clear();
        _spawned.Clear();
        // Destroying the root also destroys copies still under it; spawned copies reparented
        // elsewhere survive.
        Destroy(gameObject);
    }

    Transform NewCopy(Pool pool)
    {
        Transform copy = Instantiate(pool.prefab, transform);
        // Reset to the prefab name so the copy lacks Unity's (Clone) suffix.
        copy.name = pool.prefab.name;
        copy.gameObject.SetActive(false);
        return copy;
    }
}

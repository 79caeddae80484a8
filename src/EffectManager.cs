/*
 * Loads the effect prefabs listed in the EffectInfoPO table into one object pool and spawns them
 * at world positions. Plain effects play their ParticleSystem and go back to the pool; break
 * effects fling their child rigidbodies outward and are destroyed on a timer. Create has to run as
 * a coroutine before any other call, because it makes the pool that Spawn, Despawn and AddPool
 * use. effectPool maps resource id to loaded prefab, and m_Breaks keeps break effects until
 * ClearLevel destroys them.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class EffectManager : SingleMonoBase<EffectManager>
{
    ObjectPoolRoot pool;
    private Dictionary<int, GameObject> effectPool = new Dictionary<int, GameObject>();
    private List<Transform> m_Breaks = new List<Transform>();

    public IEnumerator Create()
    {
        // Until this line runs, pool is null, and any spawn or despawn throws.
        pool = SingleMonoBase<ObjectPoolManager>.GetInstance().CreateNullPool("effectManagePool");
        foreach (EffectInfoPO info in PropertyManager.GetDic<EffectInfoPO>().Values)
        {
            int resId = info.resId;
            // Id 0 and ids already loaded are skipped, and a prefab that fails to load is left out
            // of effectPool, so GetEffect later takes its non-pooled branch for that id.
            if (resId != 0 && !effectPool.ContainsKey(resId))
            {
                GameObject memory = SingleBase<ResPrefabManager>.Instance().GetToMemory(resId);
                if (memory == null)
                {
                    continue;
                }
                effectPool.Add(resId, memory);
            }
        }

        foreach (var memory in effectPool.Values)
        {
            // AddPool uses its default count, so each prefab starts with one pooled instance.
            AddPool(memory);
        }

        // The wait gives the new pool a moment before the first effect is made at a position 1000
        // units back on z.
        yield return new WaitForSeconds(0.1f);
        MakeEffect(7205, new Vector3(0, 0, -1000));
    }

    public void MakeBreakEffect(int key, Vector3 pos)
    {
        var form = GetEffect(key, pos);
        // Break effects are never despawned; DelayBreakEffect schedules their destruction.
        StartCoroutine(DelayBreakEffect(form));
    }

    public void MakeEffect(int key, Vector3 pos)
    {
        Transform form = GetEffect(key, pos);
        // StartCoroutine runs DelayEffect up to its first yield right away, so an effect without a
        // ParticleSystem goes back to the pool before this method returns.
        StartCoroutine(DelayEffect(form));
        var particle = form.GetComponent<ParticleSystem>();
        if (particle != null)
        {
            particle.Play();
        }
    }

    public Transform GetEffect(int key, Vector3 pos)
    {
        Transform form;
        // Pooled ids spawn at the origin and are then moved to pos; other ids go through
        // ResPrefabManager.GetPrefab and get a DontDestroyOnLoad component.
        if (effectPool.TryGetValue(key, out GameObject value))
        {
            form = Spawn(value, Vector3.zero);
        }
        else
        {
            var memory = SingleBase<ResPrefabManager>.Instance().GetPrefab(key);
            form = memory.transform;
            BXMonoUtil.GetOrAddComponent<DontDestroyOnLoad>(memory.gameObject);
        }
        form.position = pos;
        return form;
    }

    /// <summary>
    /// 清除碎片层
    /// </summary>
    public void ClearLevel()
    {
        for (int i = 0; i < m_Breaks.Count; i++)
        {
            var m_break = m_Breaks[i];
            // The Unity null check skips break effects that were already destroyed, for example by
            // their own EffectPhysxTotalTime timer.
            if (m_break == null || m_break.gameObject == null)
            {
                continue;
            }
            Destroy(m_break.gameObject, ConstantsInfoStatic.EffectPhysxChangeLvTime);
        }
        // The list is emptied at once, even though the objects are only destroyed after
        // EffectPhysxChangeLvTime.
        m_Breaks.Clear();
    }

    IEnumerator DelayBreakEffect(Transform form)
    {
        m_Breaks.Add(form);

        // Children are released one per frame. The first child's position is the explosion center
        // for all of them, and each child needs a Rigidbody, because a missing one makes
        // rd.gameObject throw.
        int count = form.childCount;
        Vector3 center = Vector3.zero;
        Vector3 initScale = Vector3.one * ConstantsInfoStatic.EffectPhysxInitScale;
        float sMin = ConstantsInfoStatic.EffectPhysxDyScaleMin;
        float sMax = ConstantsInfoStatic.EffectPhysxDyScaleMax;
        float sTime = ConstantsInfoStatic.EffectPhysxDyScaleTime;
        float fForce = ConstantsInfoStatic.EffectPhysxExploForce;
        float fRadius = ConstantsInfoStatic.EffectPhysxExploRadius;

        for (int i = 0; i < count; i++)
        {
            // Stops the loop when the effect is destroyed partway through, for example by
            // ClearLevel.
            if (form == null || form.gameObject == null)
            {
                yield break;
            }
            var ts = form.GetChild(i);
            if (i == 0)
            {
                center = ts.position;
            }

            var rd = ts.GetComponent<Rigidbody>();
            rd.gameObject.SetActive(true);
            rd.isKinematic = false;
            float scale = BXRandomUtil.Range(0.6f, 1.2f);
            // Each piece starts at a random 0.6 to 1.2 times the configured initial scale: with
            // EffectPhysxInitScale 2 and a roll of 0.8, localScale becomes (1.6, 1.6, 1.6).
            rd.transform.localScale = initScale * scale;
            // After a one second delay, the piece tweens to its own random scale on each axis,
            // between sMin and sMax, over sTime.
            rd.transform.DOScale(RandomScale(sMin, sMax), sTime).SetDelay(1);
            rd.AddExplosionForce(fForce, center, fRadius);
            if (i == count - 1)
            {
                // The whole effect's destruction is scheduled only once the last child has been
                // released.
                Destroy(form.gameObject, ConstantsInfoStatic.EffectPhysxTotalTime);
            }
            yield return new WaitForEndOfFrame();
        }
    }

    private Vector3 RandomScale(float min, float max)
    {
        // Each axis is drawn separately, so pieces end up stretched unevenly rather than scaled
        // uniformly.
        return new Vector3(Random.Range(min, max), Random.Range(min, max), Random.Range(min, max));
    }

    /// <summary>
    /// 延迟特效
    /// </summary>
    IEnumerator DelayEffect(Transform form)
    {
        // Effects with a ParticleSystem stay out for one second; effects without one are returned
        // in the same frame.
        var particle = form.GetComponent<ParticleSystem>();
        if (particle != null)
        {
            particle.Play();
            yield return new WaitForSeconds(1);
        }
        Despawn(form);
    }

    void AddPool(GameObject memory, int count = 1)
    {
        pool.Create(memory.transform, count);
    }

    Transform Spawn(GameObject memory, Vector3 pos)
    {
        var form = pool.Spawn(memory.transform);
        form.position = pos;
        return form;
    }

    public void DesParent(Transform obj)
    {
        // Moves the object back under the pool root, so it no longer follows whatever it was
        // attached to.
        obj.SetParent(pool.transform);
    }

    public void Despawn(Transform obj)
    {
        DesParent(obj);
        pool.Despawn(obj);
    }

    public void DespawnAll()
    {
        pool.DespawnAll();
    }

    public void DestroyPool()
    {
        // Every spawned object is despawned before the pool itself is destroyed.
        DespawnAll();
        pool.DestroyPool();
    }
}

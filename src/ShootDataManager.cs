/*
 * Holds the GunShootData for each bullet, keyed by the bullet GameObject's instance ID. Hit
 * records are queued and updated each fixed step until they report done. Bullets are destroyed
 * either at once or after a fixed delay. Destroy drops the bullet's data before releasing the
 * object, through Object.Destroy in the map editor or through ResPrefabManager otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShootDataManager {
    #region Instance
    private static ShootDataManager _instance;
    public static ShootDataManager Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    #endregion

    private List<GunHitData> m_hits = new List<GunHitData>();
    private Dictionary<int, GunShootData> m_datas = new Dictionary<int, GunShootData>();

    public void AddHit(GameObject obj, RaycastHit hit, GunShootData data)
    {
        m_hits.Add(new GunHitData(obj, hit, data));
    }

    public void FixedUpdate()
    {
        // Walks backwards so RemoveAt is safe. A hit leaves the queue once its Update returns
        // true.
        for (int i = m_hits.Count - 1; i > -1; --i)
        {
            if (m_hits[i].Update())
            {
                m_hits.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 注册子弹数据
    /// </summary>
    public void RegisterBullet(GameObject bullet, GunShootData shootData)
    {
        int id = bullet.GetInstanceID();
        // Add throws if a bullet is registered again before Destroy removes its data.
        m_datas.Add(id, shootData);
    }

    public void ClearLevel()
    {
        // Pending hits in m_hits are kept.
        m_datas.Clear();
    }

    /// <summary>
    /// 通过子弹找 击中数据
    /// </summary>
    public GunShootData GetShootData(GameObject bullet)
    {
        GunShootData data;
        if (m_datas.TryGetValue(bullet.GetInstanceID(), out data))
        {
            return data;
        }
        return null;
    }

    /// <summary>
    /// 中间空气子弹打挡箭牌后子弹残留兼容处理 
    /// </summary>  
    private const float longestDestroyTime = 6;
    public void DelayDestroy(GameObject bullet)
    {
        SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DestroyBullet(bullet));

    }

    private IEnumerator DestroyBullet(GameObject bullet)
    {
        // After 6 seconds it goes through Destroy, so the data is dropped too. A bullet that is
        // already destroyed is skipped by the null check.
        yield return new WaitForSeconds(longestDestroyTime);
        Destroy(bullet);
    }

    /// <summary>
    /// 摧毁子弹
    /// </summary>
    public void Destroy(GameObject bullet)
    {
        if (bullet != null)
        {
            int id = bullet.GetInstanceID();
            m_datas.Remove(id);
            if (PhysxConfiguration.Instance.InMapEditor)
            {
                Object.Destroy(bullet);
            }
            else
            {
                SingleBase<ResPrefabManager>.Instance().Dispose(bullet);
            }
             
        }
    }
}

/*
 * Tracks flying enemies and the roles that stand on them. A truck counts as alive while its
 * transform is in m_Trucks. TruckBoom removes it, releases its linked roles, hands its body to
 * physics, stops it, queues it as an explosion, asks to advance the level and drops coins. Bullet
 * time and resume are forwarded to each truck's FlyerControl. TruckHurt applies damage and posts a
 * hit notification.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TruckManager{
    #region Instance
    private static TruckManager _instance;
    public static TruckManager Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    #endregion

    private HashSet<Transform> m_Trucks = new HashSet<Transform>();
    /// <summary>
    /// Roles keyed by the ID that TruckBoom later reads from FlyerControl.FloorRelationId.
    /// </summary>
    private Dictionary<int, List<RoleControl>> m_TruckRoles = new Dictionary<int, List<RoleControl>>();

    public void RegisterRole(int truckId, RoleControl role)
    {
        if (!m_TruckRoles.ContainsKey(truckId))
        {
            m_TruckRoles[truckId] = new List<RoleControl>();
        }
        m_TruckRoles[truckId].Add(role);
    }

    private void ClearTruckRole(int truckId)
    {
        if (m_TruckRoles.ContainsKey(truckId))
        {
            foreach (RoleControl role in m_TruckRoles[truckId])
            {
                // Each linked role gets FullSetPoint before the truck's entry is removed.
                role.FullSetPoint();
            }
            m_TruckRoles.Remove(truckId);
        }
    }

    public int TruckNum()
    {
        return m_Trucks.Count;
    }

    public bool IsTruckClear()
    {
        return m_Trucks.Count == 0;
    }

    public void ClearLevel()
    {
        m_Trucks.Clear();
        m_TruckRoles.Clear();
    }

    /// <summary>
    /// 时间减速
    /// </summary>
    public void BulletTime()
    {
        // Every registered truck must have a FlyerControl.
        foreach (var body in m_Trucks)
        {
            body.GetComponent<FlyerControl>().StopMove();
        }
    }

    /// <summary>
    /// 时间减速恢复
    /// </summary>
    public void ResumeTime()
    {
        foreach (var body in m_Trucks)
        {
            body.GetComponent<FlyerControl>().ResumeMove();
        }
    }

    public void RigisterTruck(GameObject truck)
    {
        Transform transform = truck.transform;
        m_Trucks.Add(transform);
        PropEffectManager.Instance.RegisterGameobject(truck);
    }

    public bool TruckAlive(Transform truck)
    {
        return m_Trucks.Contains(truck);
    }

    public void TruckHurt(Transform truck, float hurt)
    {
        FlyerControl flyer = truck.GetComponent<FlyerControl>();
        if (flyer != null)
        {
            flyer.Hurt(hurt, false, false);
            ArrayList args = new ArrayList();
            args.Add(false); //是否隐藏飞机血条
            args.Add(0); //是否添加欢迎提示
            NotificationCenter.DefaultCenter().PostNotification("hit_enemy", args); 
        }
    }

    public void TruckHalf(GameObject truck)
    {
        truck.GetComponent<AirPlane_Copter>().HalfBlood();
    }

    public void TruckBoom(GameObject truck)
    {
        Transform transform = truck.transform;
        // Only the first TruckBoom for a truck takes effect, because the transform is removed
        // below.
        if (m_Trucks.Contains(transform))
        {
            FlyerControl mFlyerControl = truck.GetComponent<FlyerControl>();
            // -1 means no roles are linked.
            if (mFlyerControl.FloorRelationId != -1)
            {
                ClearTruckRole(mFlyerControl.FloorRelationId);
            }

            m_Trucks.Remove(transform);
            // Hands the body to physics so the wreck can fall.
            transform.GetComponent<Rigidbody>().isKinematic = false;
            BoomIt(truck);
            truck.GetComponent<AirPlane_Copter>().Die();
			NotificationCenter.DefaultCenter().PostNotification("battle_flyer");
            SingleBase<CoinFlyManager>.Instance().SpawnGoldAndDrop(transform.position, ConstantsInfoStatic.FlyerCoinsFinal, ConstantsInfoStatic.FlyerGoldNum);
        }
    }

    private void BoomIt(GameObject truck)
    {
        // The editor uses EditorRoleControl, while play mode uses FlyerControl.
        if (PhysxConfiguration.Instance.InMapEditor)
        {
            EditorRoleControl role = truck.GetComponent<EditorRoleControl>();
            if (role != null)
            {
                role.StopMove();
            }
        }
        else
        {
            FlyerControl role = truck.GetComponent<FlyerControl>();
            if (role != null)
            {
                role.StopMove();
            }
        }
        CollisionManager.Instance.AddBoomList(truck);
        PhysxConfiguration.Instance.TryNextLevel();
    }

    public void TruckHit(GameObject truck, GunShootData data)
    {
        float truckHurt;
        if (data.IsRocket())
        {
            // Rocket damage is FlyerLifeOne × FlyerRocketHurt, independent of data.gunHurt.
            truckHurt = ConstantsInfoStatic.FlyerLifeOne * ConstantsInfoStatic.FlyerRocketHurt;
        }
        else
        {
            truckHurt = data.gunHurt;
        }
        TruckHurt(truck.transform, truckHurt);
    }
}

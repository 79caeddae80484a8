/*
 * Groups the hits of one ray by soldier, works out the kills and head hits in advance, and then
 * releases the damage as the bullet travels. The constructor goes through the hits in order and
 * stops at the first solid or boom body, so soldiers behind it are left out. BulletTrigger calls
 * Update on every physics step. SendMsg and AddForce are for the moment when no soldiers are left.
 */
using System.Collections.Generic;
using UnityEngine;
using ArrayList = System.Collections.ArrayList;

public class BulletDataList
{
    private int KillRoles = 0;
    private bool HitHead = false;

    public bool Empty()
    {
        return Roles.Count == 0;
    }

    public int Kill()
    {
        return KillRoles;
    }

    /// <summary>
    /// This is true when the predicted kills equal the number of roles PhysxRoleManager reports.
    /// For example, 3 roles and 3 kills means the shot clears every soldier.
    /// </summary>
    public bool BulletTime()
    {
        return KillRoles == PhysxRoleManager.Instance.GetRoleCount();
    }

    //同一个小兵，取距离更近的被射伤
    private List<BulletData> Roles = new List<BulletData>();

    //与射线碰撞最近Collider 所属的那个 rigidbody，如果中弹点偏离中心，那么给该 rigidbody 施力，使得小兵产生方向旋转
    private List<Rigidbody> Rigidbodies = new List<Rigidbody>();

    //子弹命中距离最近的固体(非role)，所使用的距离
    public float NearDistance = float.MaxValue;

    //应该是用于展示子弹击中目标后 的 点击特效
    private bool firstHit = true;

    public BulletDataList(List<RaycastHit> hits, float shootHurt)
    {
        foreach (RaycastHit hit in hits)
        {
            var rigidbody = hit.rigidbody;

            var layer = rigidbody.gameObject.layer;
            // A body on the role layer is skipped, and the scan goes on, when no live role is
            // found for it or that role is already marked to be killed.
            if (layer == PhysxConfiguration.PhysxRole)
            {
                PhysxRole role = PhysxRoleManager.Instance.FindRoleAlive(rigidbody);

                //Layer为role，但是物理组件PhysxRole是false的情况 也不应该攻击该目标，这里就是把PhysxRole为false时的情况 给排除 在攻击目标之外
                if (role != null && !role.ToBeKilled())
                {
                    // One entry is added per accepted hit, so a soldier hit on several bodies adds
                    // all of them.
                    Rigidbodies.Add(rigidbody);
                    AddRole(role, hit, rigidbody, shootHurt);
                }
            }
            else if (layer == PhysxConfiguration.PhysxSolid)
            {
                // Solid and boom bodies block the ray, so no hit after them is considered.
                break;
            }
            else if (layer == PhysxConfiguration.PhysxBoom)
            {
                break;
            }
        }

        foreach (BulletData roleData in Roles)
        {
            if (roleData.hitHead)
            {
                HitHead = true;
            }

            if (roleData.TryHurt())
            {
                ++KillRoles;
            }

            // After this loop NearDistance holds the smallest soldier distance, and BulletTrigger
            // compares the bullet against it.
            if (NearDistance > roleData.distance)
            {
                NearDistance = roleData.distance;
            }
        }
    }

    //添加需要计算距离的角色，一个角色，可能包括很多Collider材质，只取离子弹最近的那个距离作为 用于攻击角色的距离
    private void AddRole(PhysxRole role, RaycastHit hit, Rigidbody rigidbody, float shootHurt)
    {
        float distance = hit.distance;
        // Several colliders of the same soldier merge into one BulletData, so each soldier is
        // damaged only once.
        foreach (BulletData roleData in Roles)
        {
            if (roleData.role == role)
            {
                roleData.UpdateData(distance, rigidbody);
                return;
            }
        }
        
        Roles.Add(new BulletData(role, hit, rigidbody, shootHurt));
    }

    #region 子弹击中碰撞器后的即时效果 以及 距离再远的 碰撞器的延迟效果
    public void Update(float distance)
    {
        // The loop runs backwards so that RemoveAt(i) keeps lower indices valid while soldiers are
        // passed in the same step.
        for (int i = Roles.Count - 1; i > -1; --i)
        {
            if (Roles[i].Update(distance))
            {
                // The impact effect and the hiding of the bullet mesh happen only for the first
                // soldier reached: with none passed before, that is Roles[0], the nearest.
                if (firstHit)
                {
                    firstHit = false;
                    PropEffectManager.Instance.PlayBullet(Roles[0].point);
                    PhysxConfiguration.Instance.BulletHideMesh();
                }

                Roles.RemoveAt(i);
            }
        }
    }
    #endregion

    public void SendMsg()
    {
        var arr = new ArrayList();
        arr.Add(HitHead);
        arr.Add(KillRoles);
        NotificationCenter.DefaultCenter().PostNotification("hit_enemy", arr);
    }

    /// <summary>
    /// Pushes every collected body with the same bullet-time force, so the struck soldiers react
    /// all at once.
    /// </summary>
    public void AddForce()
    {
        Vector3 force = PhysxConfiguration.Instance.BulletTimeHitVec();
        foreach (Rigidbody rigidbody in Rigidbodies)
        {
            rigidbody.AddForce(force);
        }
    }
}

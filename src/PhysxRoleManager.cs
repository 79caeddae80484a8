/*
 * Keeps the level's roles in a live list and a dead list, runs ground checks for the live ones
 * each fixed step, and maps rigidbodies or root transforms back to their PhysxRole. Killing a role
 * moves it from live to dead, and once the live list empties the configuration is asked to advance
 * the level. DestroyRole then removes a dead role's objects. Blast hits damage each live role once
 * and push every other body. Instance stays null until something assigns it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhysxRoleManager{
    #region Instance
    private static PhysxRoleManager _instance;
    public static PhysxRoleManager Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    #endregion

    /// <summary>
    /// Roles that were killed but not yet destroyed. DestroyRole searches only here.
    /// </summary>
    private List<PhysxRole> m_rolesDies = new List<PhysxRole>();
    private List<PhysxRole> m_rolesLive = new List<PhysxRole>();

    public List<PhysxRole> Lives{
        get
        {
            return m_rolesLive;
        }
    }

    /// <summary>
    /// 通过目标找角色
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public PhysxRole GetPhysxRole(Transform target)
    {
        for (int i = 0; i < m_rolesLive.Count; ++i)
        {
            var role = m_rolesLive[i];
            // Compares root IDs only, so a limb transform returns null. Use FindRoleAlive for
            // rigidbodies.
            if (role.GetRoleID() == target.GetInstanceID())
            {
                 return role;
            }
        }
        return null;
    }

    public void FixedUpdate()
    {
        for (int i = 0; i < m_rolesLive.Count; ++i)
        {
            // Only live roles get ground checks. Dead ragdolls are left to physics.
            m_rolesLive[i].CheckGround();
        }
    }

    public void ClearLevel()
    {
        m_rolesLive.Clear();
        m_rolesDies.Clear();
    }

    public void RigisterRole(Transform role, float mass)
    {
        // The new role starts kinematic and alive, through the PhysxRole constructor.
        m_rolesLive.Add(new PhysxRole(role,mass));
    }

    public PhysxRole FindRoleAlive(Rigidbody rigidbody)
    {
        for (int i = 0; i < m_rolesLive.Count; ++i)
        {
            var role = m_rolesLive[i];
            if (role.IsRole(rigidbody))
            {
                return role;
            }
        }
        return null;
    }

    public int GetRoleCount()
    {
        return m_rolesLive.Count;
         
    }

    public bool IsRoleClear()
    {
        return m_rolesLive.Count == 0;
    }

    private PhysxRole FindRoleDied(Rigidbody rigidbody)
    {
        foreach (var role in m_rolesDies)
        {
            if (role.IsRole(rigidbody))
            {
                return role;
            }
        }
        return null;
    }

    public void RoleDie(Transform dead)
    {
        // Posted before the search, so it goes out even when dead matches no live role.
        NotificationCenter.DefaultCenter().PostNotification("KILL_ENEMY_POSTION", dead.transform.position);
        for (int i = 0; i < m_rolesLive.Count; ++i)
        {
            var role = m_rolesLive[i];
            if (role.GetRoleID() == dead.GetInstanceID())
            {
                // The role is turned into a ragdoll before it moves to the dead list.
                role.HurtKill();
                m_rolesLive.Remove(role);
                m_rolesDies.Add(role);
                // Advancing is requested when the last live role dies.
                if(m_rolesLive.Count == 0)
                {
                    PhysxConfiguration.Instance.TryNextLevel();
                }
            }
        }
    }

    /// <summary>
    /// Overload used by the editor hurt path. It only moves the role between lists, with no
    /// notification and no level check.
    /// </summary>
    public void RoleDie(PhysxRole role)
    {
        m_rolesLive.Remove(role);
        m_rolesDies.Add(role);
    }

    public void DestroyRole(Rigidbody rigidbody)
    {
        // Only dead roles can be destroyed. A live or unknown rigidbody is ignored.
        PhysxRole role = FindRoleDied(rigidbody);
        if (role != null)
        {
            m_rolesDies.Remove(role);
            role.Destroy();
        }
    }

    public void HeavyHit(Rigidbody rigidbody)
    {
        PhysxRole role = FindRoleAlive(rigidbody);
        if (role != null)
        {
            role.HurtHeavyHit();
        }
    }

    /// <summary>
    /// Scratch list of role IDs reused by BoomHit and cleared at the start of each call.
    /// </summary>
    private List<int> m_BoomRoleIds = new List<int>();

    public int BoomHit(List<Rigidbody> rigidbodies, Vector2 center, GunShootData shootData)
    {
        int hurtNum = 0;
        float range;
        float force;
        // Null shootData means a box explosion using the configured range and force.
        if (shootData != null)
        {
            range = shootData.boomRange;
            force = shootData.boomForce;
        }
        else
        {
            range = PhysxConfiguration.Instance.BoomExplosionRange;
            force = PhysxConfiguration.Instance.BoomExplosionForce;
        }

        m_BoomRoleIds.Clear();

        foreach (Rigidbody rigidbody in rigidbodies)
        {
            PhysxRole role = FindRoleAlive(rigidbody);
            if (role != null)
            {
                // Several limbs of one role can be in the list, but that role is damaged and
                // counted once. For example, three limbs of one role plus one limb of another
                // gives 2.
                if (!m_BoomRoleIds.Contains(role.GetRoleID()))
                {
                    m_BoomRoleIds.Add(role.GetRoleID());
                    role.HurtBoom(shootData);
                    hurtNum++;
                }
            }
            else
            {
                // Bodies of non-roles and of dead roles get the explosion force, with the Vector2
                // center taken at z 0. Live limbs get no force here.
                rigidbody.AddExplosionForce(force, center, range);
            }
        }
        return hurtNum;
    }

    /// <summary>
    /// 时间减速
    /// </summary>
    public void BulletTime()
    {
        foreach (var role in m_rolesLive)
        {
            role.BulletTime();
        }
    }

    /// <summary>
    /// 时间减速恢复
    /// </summary>
    public void ResumeTime()
    {
        foreach (var role in m_rolesLive)
        {
            role.ResumeTime();
        }
    }
}

/*
 * Wraps a character hierarchy so the physics layer can hold it rigid while alive, check each fixed
 * step whether it stands on ground, and send shot, blast, heavy-hit and fall damage to the
 * RoleControl on its root. The constructor collects every child Rigidbody with its Collider,
 * scales their masses and makes them kinematic, which also marks the role alive. CheckGround
 * either lands the role or moves it down along a constant-acceleration curve, and a long fall
 * deals fall damage. Kill hands the bodies to physics with solid colliders. When there is no
 * RoleControl, each damage path goes to EditorRoleHurt instead.
 */
using UnityEngine;
using System.Collections.Generic;


public class PhysxRole
{
    private Transform role;
    private RoleControl roleControl;

    /// <summary>
    /// Mirrors the kinematic flag, since SetKinematic writes both: a role is alive exactly while
    /// its bodies are kinematic.
    /// </summary>
    private bool alive;
    /// <summary>
    /// Seconds spent falling since the last ground contact. Zero means grounded, and it marks both
    /// the first falling step and the landing step.
    /// </summary>
    private float fallingTime;
    private bool trigger;
    /// <summary>
    /// While set, SetMove forces movement off whatever value is requested.
    /// </summary>
    private bool bulletTime;
    /// <summary>
    /// Result of the last TryShoot call, read through ToBeKilled.
    /// </summary>
    private bool toBeKilled;
    /// <summary>
    /// Instance IDs of the transforms that carry this role's rigidbodies, so IsRole is a set
    /// lookup.
    /// </summary>
    private HashSet<int> rigidbodiesId = new HashSet<int>();
    private List<Rigidbody> rigidbodies = new List<Rigidbody>();
    private List<Collider> colliders = new List<Collider>();

    public Transform RoleTransform
    {
        get {
            return role;
        }
    }

    public PhysxRole(Transform top, float mass)
    {
        role = top;
        roleControl = role.GetComponent<RoleControl>();
        // Mass scale is mass / 10. For example, mass 25 gives 2.5, so a 4-unit limb becomes 10.
        // Zero or negative mass leaves the masses unchanged.
        float scale = 1;
        if (mass > 0)
        {
            scale = mass / 10;
        }
        Rigidbody[] bodies = top.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody b in bodies)
        {
            rigidbodies.Add(b);
            rigidbodiesId.Add(b.transform.GetInstanceID());
            // Holds the collider on the same transform as each rigidbody, in matching order.
            colliders.Add(b.transform.GetComponent<Collider>());
            b.mass = b.mass * scale;
        }
        // Starts the whole ragdoll kinematic, which also sets alive to true.
        SetKinematic(true);
    }

    public bool IsRole(Rigidbody rigidbody)
    {
        // Matches on the rigidbody's transform, so any limb identifies this role.
        return rigidbodiesId.Contains(rigidbody.transform.GetInstanceID());
    }

    public int GetRoleID()
    {
        // The root transform's ID, which the manager compares against a target's
        // Transform.GetInstanceID.
        return role.GetInstanceID();
    }

    public void Destroy()
    {
        Object.Destroy(role.gameObject);
    }

    public bool IsAlive()
    {
        return alive;
    }

    /// <summary>
    /// 角色死亡
    /// </summary>
    private void Kill()
    {
        // Turns the colliders solid first, then makes the bodies dynamic and marks the role dead.
        SetTrigger(false);
        SetKinematic(false);
    }

    private void SetKinematic(bool isKinematic)
    {
        alive = isKinematic;
        for (int i = 0; i < rigidbodies.Count; ++i)
        {
            rigidbodies[i].isKinematic = isKinematic;
        }
    }

    public void SetTrigger(bool isTrigger)
    {
        trigger = isTrigger;
        for (int i = 0; i < colliders.Count; ++i)
        {
            colliders[i].isTrigger = isTrigger;
        }
    }

    /// <summary>
    /// 检测是否在地面上
    /// </summary>
    public void CheckGround()
    {
        // Platform roles skip ground checks, so they never fall or take fall damage.
        if (roleControl.bPlatformRole)
        {
            return;
        }
        //在水上
        if (role.transform.position.y <= PhysxConfiguration.Instance.GetBoardWaterLevel())
        {
            OnGround();
        }
        else
        {
            //射线检测 左右各一条，防止边缘误检测
            bool raycastLeft = Raycast(new Vector3(0.4f, 0, 0.4f));
            // The two start points are diagonal offsets from the root, (0.4, 0, 0.4) and (-0.3, 0,
            // -0.3). A hit from either one counts as ground.
            bool raycastRight = Raycast(new Vector3(-0.3f, 0, -0.3f));

            if (raycastLeft || raycastRight)
            {
                OnGround();
            }
            else
            {
                Falling();
            }
        }
    }

    private bool Raycast(Vector3 offset)
    {
        // Casts straight down, up to RoleGroundLimitDistance, against the ground-check mask only.
        return Physics.Raycast(
            role.position + offset,
            Vector3.down,
            PhysxConfiguration.Instance.RoleGroundLimitDistance,
            PhysxConfiguration.PhysxMaskCheckGround);
    }

    private void OnGround()
    {
        // Acts only on the first grounded step after a fall. A fall longer than
        // RoleFallingLimitTime deals fall damage, then movement is restored.
        if (fallingTime > 0)
        {
            if (fallingTime > PhysxConfiguration.Instance.RoleFallingLimitTime)
            {
                HurtFalling();
            }
            SetMove(true);
        }
        fallingTime = 0;
    }

    private void Falling()
    {
        // The first falling step stops movement and animation.
        if (fallingTime == 0)
        {
            SetMove(false);
        }
        // Moves the root by the difference between successive free-fall distances. With gravity 10
        // and a fixed step of 0.02, step one drops 0.002 and step two drops 0.006. The transform
        // is moved directly because the bodies are kinematic.
        float lastDistance = FallDistance(fallingTime);
        fallingTime += Time.fixedDeltaTime;
        float curDistance = FallDistance(fallingTime);
        Vector3 pos = role.position;
        pos.y -= curDistance - lastDistance;
        role.position = pos;
    }

    private float FallDistance(float time)
    {
        // Free-fall distance is g·t²/2.
        return PhysxConfiguration.Instance.RoleFallingGravity * time * time * 0.5f;
    }

    public void BulletTime()
    {
        bulletTime = true;
        SetMove(false);
    }

    public void ResumeTime()
    {
        bulletTime = false;
        SetMove(true);
    }

    // 设置角色是否移动
    private void SetMove(bool move)
    {
        // Bullet time overrides any request to move.
        if (bulletTime)
        {
            move = false;
        }
        if (roleControl != null)
        {
            roleControl.Move = move;
            // Animator speed 0 freezes the pose while the role is stopped.
            roleControl._ani.speed = move ? 1.0f : 0.0f;
        }
    }

    public bool ToBeKilled()
    {
        return toBeKilled;
    }

    /// <summary>
    /// Stores and returns RoleControl.TryHurt for the shot's damage, doubled on a head hit. With no
    /// RoleControl the result is always true.
    /// </summary>
    public bool TryShoot(float hurt, bool hitHead)
    {
        if (roleControl != null)
        {
            if (hitHead)
            {
                hurt *= 2;
            }
            toBeKilled = roleControl.TryHurt(hurt);
        }
        else
        {
            toBeKilled = true;
        }
        return toBeKilled;
    }

    public void HurtShoot(float hurt, bool hitHead)
    {
        if (roleControl != null)
        {
            if (hitHead)
            {
                hurt *= Global.HIT_HEAD_RATIO;
            }

            // Kill credit, achievements and the refresh notification happen only when TryHurt
            // returns true for this damage. The check runs before Hurt, and Hurt is called either
            // way.
            if (roleControl.TryHurt(hurt))
            {
                AchievementUtils.UpdateTimes(AchievementType.RoleShot, 1);
                if (hitHead)
                {
                    AchievementUtils.UpdateTimes(AchievementType.RoleShotHead, 1);
                }
                UserDataManager.AddCurrGunKillNumber(hitHead);
				NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
			}
			roleControl.Hurt(hurt, false, hitHead);
        }
        else
        {
            EditorRoleHurt();
        }
    }

    public void HurtHeavyHit()
    {
        if (roleControl != null)
        {
            UserDataManager.AddCurrGunKillNumber(false);
            // A heavy hit always passes MAX_DAMEGE and always counts a kill.
            roleControl.Hurt(Global.MAX_DAMEGE, false, false);
        }
        else
        {
            EditorRoleHurt();
        }
    }

    public void HurtBoom(GunShootData data)
    {
        if (roleControl != null)
        {
            // Null shoot data means a box explosion with full damage. Otherwise the gun's own
            // damage applies.
            if (data == null)
            {
                HurtBoomBox();
            }
            else
            {
                HurtBoomGun(data);
            }
        }
        else
        {
            EditorRoleHurt();
        }
    }

    private void HurtBoomBox()
    {
        UserDataManager.AddCurrGunKillNumber(false);
        roleControl.Hurt(Global.MAX_DAMEGE, false, false);
    }

	private void HurtBoomGun(GunShootData data)
    {
        if (roleControl.TryHurt(data.gunHurt))
        {
            UserDataManager.AddCurrGunKillNumber(false);
            if (data.IsRocket())
            {
                AchievementUtils.UpdateTimes(AchievementType.RocketKillRole, 1);
            }
        }
        roleControl.Hurt(data.gunHurt, false, false);
    }

    public void HurtFalling()
    {
        if (roleControl != null)
        {
            UserDataManager.AddCurrGunKillNumber(false);
            roleControl.Hurt(Global.MAX_DAMEGE, false, false);
        }
        else
        {
            EditorRoleHurt();
        }
    }

    public void HurtKill()
    {
        Kill();
    }

    /// <summary>
    /// Hurt the Role in editor
    /// </summary>
    private void EditorRoleHurt()
    {
        // Editor path: removes the role from the manager's live list, disables the animator, stops
        // a parent EditorRoleControl, and finally turns the role into a ragdoll.
        PhysxRoleManager.Instance.RoleDie(this);
        role.GetComponent<Animator>().enabled = false;
        if (role.parent != null)
        {
            EditorRoleControl parent = role.parent.GetComponent<EditorRoleControl>();
            if (parent != null)
            {
                parent.StopMove();
            }
        }
        Kill();
    }
}

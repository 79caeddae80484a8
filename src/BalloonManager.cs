/*
 * Links each balloon to the FixedJoint that holds its load, so that bursting the balloon releases
 * that load. RigisterBalloon scans a parent's children: the child on the PhysxBreak layer gives
 * the key, its instance ID, and the other children give the joint and an optional mass.
 * CleanBalloon looks up the joint by the balloon's ID, stops the carried soldier and destroys the
 * joint. m_Role holds the soldiers added by RigisterRole, so that BulletTime and ResumeTime can
 * switch their Move flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class BalloonManager
{
    private static BalloonManager _instance = null;

    public static BalloonManager Instance
    {
        get { return BalloonManager._instance; }
        set { BalloonManager._instance = value; }
    }

    private Dictionary<int, FixedJoint> m_BalloonJoint = new Dictionary<int, FixedJoint>();
    private List<RoleControl> m_Role = new List<RoleControl>();

    public void ClearLevel()
    {
        m_BalloonJoint.Clear();
        m_Role.Clear();
    }

    public void RigisterRole(RoleControl role, float mass)
    {
        m_Role.Add(role);
        RigisterBalloon(role.transform, mass);
    }

    /// <summary>
    /// If several non-balloon children exist, the FixedJoint of the last one is the one stored.
    /// With no balloon child the key stays 0, and with no other child a null joint is stored. Mass
    /// is only set when it is above 0.
    /// </summary>
    public void RigisterBalloon(Transform parent, float mass)
    {
        int balloonId = 0;
        FixedJoint fixedJoint = null;
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform child = parent.GetChild(i);
            if (child.gameObject.layer == PhysxConfiguration.PhysxBreak)
            {
                balloonId = child.GetInstanceID();
                PropEffectManager.Instance.RegisterBalloon(child);
            }
            else
            {
                fixedJoint = child.GetComponent<FixedJoint>();

                //设置气球约束
                PropEffectManager.Instance.RegisterBalloonJoint(parent, child);
                if (mass > 0)
                {
                    child.GetComponent<Rigidbody>().mass = mass;
                }
            }
        }

        // Assigning through the indexer replaces an earlier entry with the same ID instead of
        // throwing.
        m_BalloonJoint[balloonId] = fixedJoint;
    }

    /// <summary>
    /// This works the other way round: starting from a joint, it binds the joint to the first
    /// sibling on the break layer and stops there.
    /// </summary>
    public void RigisterBalloon(FixedJoint fixedJoint)
    {
        Transform parent = fixedJoint.transform.parent;
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform child = parent.GetChild(i);
            if (child.gameObject.layer == PhysxConfiguration.PhysxBreak)
            {
                m_BalloonJoint[child.GetInstanceID()] = fixedJoint;
                break;
            }
        }
    }

    public void CleanBalloon(Transform balloon)
    {
        int balloonId = balloon.GetInstanceID();
        FixedJoint fixedJoint;
        if (m_BalloonJoint.TryGetValue(balloonId, out fixedJoint))
        {
            //气球爆炸时停止小兵移动(气球在父节点下面，父节点下面的第一个子物体是FixedJoint，该子物体的父节点就是小兵节点需要挂在BalloonMulti.cs脚本)
            if (PhysxConfiguration.Instance.InMapEditor)
            {
                // In the map editor the soldier sits two levels above the joint. In play it is the
                // joint's direct parent, and only in play is the balloon shot counted for
                // achievements.
                Transform root = fixedJoint.transform.parent.parent;
                if (root != null)
                {
                    EditorRoleControl roleControl = root.GetComponent<EditorRoleControl>();
                    if (roleControl != null)
                    {
                        roleControl.StopMove();
                    }
                }
            }
            else
            {
                Transform root = fixedJoint.transform.parent;
                if (root != null)
                {
                    RoleControl roleControl = root.GetComponent<RoleControl>();
                    if (roleControl != null)
                    {
                        roleControl.StopMove();
                    }
                }
                AchievementUtils.UpdateTimes(AchievementType.BallonShot, 1);
            }

            // Only the joint component is destroyed, which frees the load from the balloon. The
            // soldier and the balloon objects remain.
            Object.Destroy(fixedJoint);
        }
    }

    /// <summary>
    /// Freezes every registered soldier by clearing Move, and ResumeTime sets it back. Soldiers
    /// that were only passed to RigisterBalloon are not in this list.
    /// </summary>
    public void BulletTime()
    {
        foreach (RoleControl role in m_Role)
        {
            role.Move = false;
        }
    }

    public void ResumeTime()
    {
        foreach (RoleControl role in m_Role)
        {
            role.Move= true;
        }
    }
}

/*
 * Tracks the aircraft that are alive in a level and the wrecks that are falling, and turns
 * gunshots into damage on them. RigisterAirplane adds an aircraft's root transform to a live set.
 * AirDrop moves an aircraft from that set into two parallel lists that hold the falling objects
 * and their elapsed fall times. FixedUpdate advances those times and calls AirBoom when a wreck
 * gets near the board bottom or has fallen too long. AirHitSolid shortens that wait by pushing a
 * wreck's timer past the limit. Instance starts null and is set only through its setter.
 */
using System.Collections.Generic;
using UnityEngine;
using ArrayList = System.Collections.ArrayList;

public class AirplaneManager
{

    private static AirplaneManager _instance = null;

    public static AirplaneManager Instance
    {
        get { return AirplaneManager._instance; }
        set { AirplaneManager._instance = value; }
    }

    /// <summary>
    /// Live aircraft, keyed by their root transform. AirAlive, AirplaneNum and IsAirplaneClear read
    /// this set, and BulletTime and ResumeTime go through it.
    /// </summary>
    private HashSet<Transform> m_Airs = new HashSet<Transform>();
    /// <summary>
    /// m_Drops and m_DropsTime are parallel lists: index i in each refers to the same falling
    /// wreck, so every add and every removal must touch both lists together.
    /// </summary>
    private List<GameObject> m_Drops = new List<GameObject>();
    private List<float> m_DropsTime = new List<float>();

    public int AirplaneNum()
    {
        return m_Airs.Count;
    }

    public bool IsAirplaneClear()
    {
        return m_Airs.Count == 0;
    }

    /// <summary>
    /// Only the live set is emptied here. Wrecks already falling stay in m_Drops until FixedUpdate
    /// removes them.
    /// </summary>
    public void ClearLevel()
    {
        m_Airs.Clear();
    }

    public void RigisterAirplane(GameObject airplane)
    {
        Transform transform = airplane.transform;
        m_Airs.Add(transform);

        PropEffectManager.Instance.RegisterGameobject(airplane);
    }

    /// <summary>
    /// Rockets ignore gunHurt and the part that was hit. Other shots scale gunHurt by the tag of
    /// the part: with gunHurt 10 on "AirBody", hurt becomes 10 * AirplaneHurtRateBody. "PhysxTruck"
    /// keeps the raw 10, and any unlisted tag gives 0.
    /// </summary>
    public void AirHit(GameObject airSub, GunShootData data)
    {
        var hurt = data.gunHurt;

        if (data.IsRocket())
        {
            hurt = ConstantsInfoStatic.FlyerLifeOne * ConstantsInfoStatic.FlyerRocketHurt;
        }
        else
        {
            switch (airSub.tag)
            {
                case "PhysxTruck":
                    break;

                case "AirPropeller":
                    hurt *= ConstantsInfoStatic.AirplaneHurtRateHat;
                    break;

                case "AirBody":
                    hurt *= ConstantsInfoStatic.AirplaneHurtRateBody;
                    break;

                case "AirTail":
                    hurt *= ConstantsInfoStatic.AirplaneHurtRateTail;
                    break;

                case "AirOil":
                    hurt *= ConstantsInfoStatic.AirplaneHurtRateBox;
                    break;

                default:
                    hurt = 0f;
                    break;
            }
        }

        // The hit part must sit exactly three levels below the aircraft root. In a shallower
        // hierarchy a parent is null and this throws.
        var airplane = AirRoot(airSub);
        AirHurt(airplane, hurt);
    }

    public void AirHurt(Transform airplane, float hurt)
    {
        FlyerControl control = airplane.GetComponent<FlyerControl>();
        if (control != null)
        {
            control.Hurt(hurt, false, false);

            // The payload has the same head-flag and kill-count shape that BulletDataList.SendMsg
            // posts: no headshot and 0 kills.
            var arr = new ArrayList();
            arr.Add(false);
            arr.Add(0);
            NotificationCenter.DefaultCenter().PostNotification("hit_enemy", arr);
        }
    }

    public void AirHalf(GameObject airplane)
    {
        airplane.GetComponent<AirPlane_Copter>().HalfBlood();
    }

    public bool AirAlive(Transform airplane)
    {
        return m_Airs.Contains(airplane);
    }

    /// <summary>
    /// Nothing happens unless the aircraft is still in the live set, so a second call for the same
    /// aircraft does nothing. Clearing isKinematic hands the body to physics so that it falls.
    /// </summary>
    public void AirDrop(GameObject airplane)
    {
        Transform transform = airplane.transform;
        if (m_Airs.Contains(transform))
        {
            m_Airs.Remove(transform);
            transform.GetComponent<Rigidbody>().isKinematic = false;

            m_Drops.Add(airplane);
            m_DropsTime.Add(0f);
            airplane.GetComponent<AirPlane_Copter>().Die();
            airplane.GetComponent<FlyerControl>().StopMove();
            NotificationCenter.DefaultCenter().PostNotification("battle_flyer");

            SingleBase<CoinFlyManager>.Instance().SpawnGoldAndDrop(transform.position, ConstantsInfoStatic.FlyerCoinsFinal, ConstantsInfoStatic.FlyerGoldNum);
            // The copter's gold, which the win window counts for a copter page (FlyerGoldNum).
            UserDataManager.AddCurrency(CurrencyType.gold, ConstantsInfoStatic.FlyerGoldNum, true);
        }
    }

    public void FixedUpdate()
    {
        if (m_Drops.Count == 0)
        {
            return;
        }

        // The loop runs backwards so that RemoveAt(i) never shifts entries that have not been
        // visited yet.
        for (var i = m_Drops.Count - 1; i >= 0; --i)
        {
            float time = m_DropsTime[i];
            time += Time.fixedDeltaTime;
            m_DropsTime[i] = time;

            GameObject drop = m_Drops[i];
            // A destroyed wreck compares equal to null in Unity. It is dropped from both lists
            // without exploding.
            if (drop == null)
            {
                m_Drops.RemoveAt(i);
                m_DropsTime.RemoveAt(i);
                continue;
            }

            var explode = false;

            // A wreck explodes once it is less than 1 unit above UnderBoardBottom, or, in the next
            // check, once its timer passes FlyerLongestDropTime, whichever comes first.
            if (drop.transform.position.y < (PhysxConfiguration.Instance.UnderBoardBottom + 1f))
            {
                explode = true;
            }

            if (time > ConstantsInfoStatic.FlyerLongestDropTime)
            {
                explode = true;
            }

            if (explode)
            {
                m_Drops.RemoveAt(i);
                m_DropsTime.RemoveAt(i);

                AirBoom(drop);
            }
        }
    }

    public void AirHitSolid(GameObject hitObj)
    {
        // Forces the wreck that hit past the time limit so the next FixedUpdate explodes it; an
        // aircraft that is not falling is left alone.
        int index = m_Drops.IndexOf(AirRoot(hitObj).gameObject);
        if (index >= 0)
        {
            m_DropsTime[index] = ConstantsInfoStatic.FlyerLongestDropTime + 1f;
        }
    }

    private Transform AirRoot(GameObject airSub)
    {
        // Finds the aircraft root three levels above the hit part. AirHit and AirHitSolid both
        // rely on this fixed depth.
        return airSub.transform.parent.parent.parent;
    }

    /// <summary>
    /// The movement is stopped through EditorRoleControl in the map editor and through FlyerControl
    /// otherwise. The explosion itself is queued in CollisionManager. FixedUpdate calls this only
    /// after it has removed the wreck from both lists.
    /// </summary>
    public void AirBoom(GameObject airplane)
    {
        if (PhysxConfiguration.Instance.InMapEditor)
        {
            var control = airplane.GetComponent<EditorRoleControl>();
            if (control != null)
            {
                control.StopMove();
            }
        }
        else
        {
            var control = airplane.GetComponent<FlyerControl>();
            if (control != null)
            {
                control.StopMove();
            }
        }

        CollisionManager.Instance.AddBoomList(airplane);

        PhysxConfiguration.Instance.TryNextLevel();
    }

    /// <summary>
    /// This removes an aircraft without any explosion or gold, but still asks for the next level
    /// the way AirBoom does.
    /// </summary>
    public void AirFaraway(FlyerControl airplane)
    {
        Transform transform = airplane.transform;
        m_Airs.Remove(transform);
        PhysxConfiguration.Instance.TryNextLevel();
    }

    /// <summary>
    /// Only live aircraft are stopped, since wrecks are no longer in m_Airs. Each of them must
    /// carry a FlyerControl.
    /// </summary>
    public void BulletTime()
    {
        foreach (Transform airplane in m_Airs)
        {
            airplane.GetComponent<FlyerControl>().StopMove();
        }
    }

    public void ResumeTime()
    {
        foreach (Transform airplane in m_Airs)
        {
            airplane.GetComponent<FlyerControl>().ResumeMove();
        }
    }
}

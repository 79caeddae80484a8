/*
 * Tracks level props: rigidbodies keyed by transform ID, which bullet time freezes and InMoving
 * polls, and gold pieces whose removal counts toward clearing the level. Each fixed step, gold
 * that has fallen 10 units below the bottom bound goes through RemoveBreakable. That spawns coins,
 * grants gold after a delay, and asks to advance the level when the last gold is gone. Gold and
 * props also register with PropEffectManager, so its Instance must be set first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PropManager{
    #region Instance
    private static PropManager _instance;
    public static PropManager Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    #endregion

    /// <summary>
    /// m_GoldIds holds the IDs that are still counted for clearing the level. m_Golds holds the
    /// live transforms watched for falling out of the world.
    /// </summary>
    private List<int> m_GoldIds = new List<int>();
    private List<Transform> m_Golds = new List<Transform>();
    /// <summary>
    /// Dictionary.Add in InsertProp throws if the same transform is inserted twice.
    /// </summary>
    private Dictionary<int, Rigidbody> m_Props = new Dictionary<int, Rigidbody>();

    public List<Transform> Golds
    {
        get {
            return m_Golds;
        }
    }

    public bool GoldContains(Transform transform)
    {
        return m_GoldIds.Contains(transform.GetInstanceID());
    }

    public int GetGoldCount()
    {
        return m_GoldIds.Count;
    }

    public bool IsGoldClear()
    {
        return m_GoldIds.Count == 0;
    }

    private void InsertProp(Transform transform, float mass)
    {
        Rigidbody body = transform.GetComponent<Rigidbody>();
        // Objects without a Rigidbody are left out of m_Props, though gold still enters both gold
        // lists.
        if (body == null)
        {
            return;
        }

        // Zero or negative mass keeps the prefab's mass.
        if (mass > 0)
        {
            body.mass = mass;
        }
        int id = transform.GetInstanceID();
        m_Props.Add(id, body);
    }

    private void RemoveProp(int id)
    {
        m_Props.Remove(id);
    }

    private void RemoveProp(Transform transform)
    {
        int id = transform.GetInstanceID();
        m_Props.Remove(id);
    }

    public void FixedUpdate()
    {
        // For example, an UnderOutsideBottom of -20 gives a cutoff of -30.
        float minY = PhysxConfiguration.Instance.UnderOutsideBottom - 10;
        // Walks backwards so RemoveAt does not skip entries.
        for (int i = m_Golds.Count - 1; i > -1; --i)
        {
            Transform gold = m_Golds[i];
            // Destroyed Unity objects compare equal to null and are dropped here.
            if (gold == null)
            {
                m_Golds.RemoveAt(i);
                continue;
            }
            if (gold.position.y < minY)
            {
                m_Golds.RemoveAt(i);
                // Gold that falls out of the world counts as collected. Its rewards and level
                // check run just as if it had been broken.
                RemoveBreakable(gold);
                Rigidbody rigidbody = gold.GetComponent<Rigidbody>();
                if (rigidbody != null)
                {
                    // Made kinematic so it stops falling where it is.
                    rigidbody.isKinematic = true;
                }
            }
        }
    }

    public void ClearLevel()
    {
        // m_Golds is not cleared here; destroyed entries are dropped later in FixedUpdate when
        // they turn null.
        m_GoldIds.Clear();
        m_Props.Clear();
    }

    public void RegisterGold(Transform gold, float mass)
    {
        m_Golds.Add(gold);
        m_GoldIds.Add(gold.GetInstanceID());
        PropEffectManager.Instance.RegisterGlod(gold);
        InsertProp(gold, mass);
    }

    public void RegisterProp(Transform transform, float mass)
    {
        PropEffectManager.Instance.RegisterNormal(transform);
        InsertProp(transform, mass);
    }

    public void RemoveBreakable(Transform transform)
    {
        RemoveProp(transform);
        // Only gold-tagged objects affect the count and rewards. Other breakables just leave
        // m_Props.
        if (transform.tag == PhysxConfiguration.PhysxTagGold)
        {
            SingleBase<CoinFlyManager>.Instance().SpawnGold(transform.position, 10);
            m_GoldIds.Remove(transform.GetInstanceID());
            if (!PhysxConfiguration.Instance.InMapEditor)
            {
                AchievementUtils.UpdateTimes(AchievementType.GoldenShot, 1);
				NotificationCenter.DefaultCenter().PostNotification("kill_enemey");
                // Reward per gold is the level's per-gold value, or 1 when the current level page
                // is already complete.
                int currNum = SingleBase<LevelDataManager>.Instance().GetOneGold(UserDataManager.User.level);
                if (SingleBase<UserDataManager>.Instance().isCompleteLevelPage(UserDataManager.User.level, UserDataManager.User.page))
                {
                    currNum = 1;
                }

                // Runs on the shared coroutine runner because this class is not a MonoBehaviour.
                // Currency arrives 0.8 s later.
                SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(AddGold(currNum));
				// Only outside the map editor, on the removal that empties m_GoldIds.
				if (m_GoldIds.Count == 0)
                {
                    PhysxConfiguration.Instance.TryNextLevel();
                }
            }
        }
    }

    private IEnumerator AddGold(int gold)
    {
        yield return new WaitForSeconds(0.8f);
        UserDataManager.AddCurrency(CurrencyType.gold, gold, true);
    }

    public void RemoveBoom(int id)
    {
        RemoveProp(id);
    }

    public void RemoveSolid(Transform transform)
    {
        RemoveProp(transform);
    }

    /// <summary>
    /// 时间减速
    /// </summary>
    public void BulletTime()
    {
        // Freezes props by making them kinematic. ResumeTime makes every tracked prop dynamic
        // again.
        foreach (var body in m_Props.Values)
        {
            body.isKinematic = true;
        }
    }

    /// <summary>
    /// 时间减速恢复
    /// </summary>
    public void ResumeTime()
    {
        foreach (var body in m_Props.Values)
        {
            body.isKinematic = false;
        }
    }

    public bool InMoving()
    {
        foreach (var body in m_Props.Values)
        {
            // Any nonzero velocity counts as moving.
            if (body.velocity.sqrMagnitude > 0)
            {
                return true;
            }
        }
        return false;
    }
}

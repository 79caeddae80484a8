using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Achievement counts over AchievementInfoPO: an achievement's id is its AchievementType; its
/// count is kept in UserData.achievements at that index, and the tiers (nums) already taken in
/// PlayerPrefs. A tier can be taken once its count reaches the tier's number; its award is the
/// tier's pair in drops.
/// </summary>
public static class AchievementUtils
{
    private const string STEP_KEY = "AchievementStep";

    /// <summary>
    /// Makes room for a count of every achievement of the table.
    /// </summary>
    public static void Init()
    {
        List<int> counts = UserDataManager.User.achievements;
        foreach (AchievementInfoPO info in PropertyManager.GetDic<AchievementInfoPO>().Values)
        {
            while (counts.Count <= info.id)
            {
                counts.Add(0);
            }
        }
    }

    public static int GetTimes(int id)
    {
        List<int> counts = UserDataManager.User.achievements;
        return id < counts.Count ? counts[id] : 0;
    }

    public static int GetStep(int id)
    {
        return PlayerPrefs.GetInt(STEP_KEY + id, 0);
    }

    public static bool CanAward(AchievementInfoPO info)
    {
        int step = GetStep(info.id);
        return step < info.nums.Count && GetTimes(info.id) >= info.nums[step];
    }

    /// <summary>
    /// The award of the tier to take next: drops holds a (RewardType, value) pair for each tier.
    /// </summary>
    public static PropData GetDrop(AchievementInfoPO info)
    {
        int step = GetStep(info.id);
        return new PropData(info.drops[step * 2], info.drops[step * 2 + 1]);
    }

    /// <summary>
    /// Takes the tier whose count is reached, once: the step moves on, then its award is given.
    /// </summary>
    public static bool TakeAward(AchievementInfoPO info)
    {
        if (!CanAward(info))
        {
            return false;
        }
        PropData drop = GetDrop(info);
        PlayerPrefs.SetInt(STEP_KEY + info.id, GetStep(info.id) + 1);
        PlayerPrefs.Save();
        RewardManager.GetReward(new List<PropData> { drop });
        NotificationCenter.DefaultCenter().PostNotification("ACHIEVEMENT_STATE");
        return true;
    }

    /// <summary>
    /// Adds to the count and saves it; the screens hear of it when a tier becomes takeable.
    /// </summary>
    public static void UpdateTimes(AchievementType type, int count)
    {
        int id = (int)type;
        List<int> counts = UserDataManager.User.achievements;
        while (counts.Count <= id)
        {
            counts.Add(0);
        }
        AchievementInfoPO info = PropertyManager.GetValue<AchievementInfoPO>(id);
        bool could = info != null && CanAward(info);
        counts[id] += count;
        UserDataManager.SaveUser();
        if (info != null && !could && CanAward(info))
        {
            NotificationCenter.DefaultCenter().PostNotification("ACHIEVEMENT_STATE");
        }
    }

    /// <summary>
    /// Whether any achievement has a tier to take.
    /// </summary>
    public static bool CheckAward()
    {
        foreach (AchievementInfoPO info in PropertyManager.GetDic<AchievementInfoPO>().Values)
        {
            if (CanAward(info))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Takeable first, then those under way, then those whose every tier is taken; by id within.
    /// </summary>
    public static List<AchievementInfoPO> GetSortedInfos()
    {
        List<AchievementInfoPO> infos = new List<AchievementInfoPO>();
        foreach (AchievementInfoPO info in PropertyManager.GetDic<AchievementInfoPO>().Values)
        {
            infos.Add(info);
        }
        infos.Sort((a, b) =>
        {
            int order = Rank(a).CompareTo(Rank(b));
            return order != 0 ? order : a.id.CompareTo(b.id);
        });
        return infos;
    }

    private static int Rank(AchievementInfoPO info)
    {
        if (CanAward(info))
        {
            return 0;
        }
        return GetStep(info.id) < info.nums.Count ? 1 : 2;
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level rows (LevelInfoPO), hit-rate grades (HitRateInfoPO) and challenges, read for the player's
/// level. Levels past the last row reuse the rows in turn; their enemy life then follows the
/// LevelMonsterLife formula. custom_levelName lists the "loadId_page" layouts of a level that are
/// copter (flyer) pages.
/// </summary>
public class LevelDataManager : SingleBase<LevelDataManager>
{
    private List<LevelInfoPO> SortedLevels()
    {
        List<LevelInfoPO> list = new List<LevelInfoPO>();
        foreach (LevelInfoPO po in PropertyManager.GetDic<LevelInfoPO>().Values)
        {
            list.Add(po);
        }
        list.Sort((a, b) => a.id.CompareTo(b.id));
        return list;
    }

    public LevelInfoPO GetLevelInfo(int level)
    {
        List<LevelInfoPO> list = SortedLevels();
        if (list.Count == 0)
        {
            return null;
        }
        LevelInfoPO info = list.Find(po => po.id == level);
        return info ?? list[(Mathf.Max(level, 1) - 1) % list.Count];
    }

    public int GetLevelPageNum(LevelInfoPO info)
    {
        return info.page;
    }

    public int CurLevelPageNum()
    {
        if (Global.GameModel == GameModel.challenge && Global.curChallengeInfo != null)
        {
            return Global.curChallengeInfo.page;
        }
        return GetLevelPageNum(GetLevelInfo(UserDataManager.User.level));
    }

    public static int GetCopterLevelNameCount(LevelInfoPO info)
    {
        return info == null ? 0 : info.custom_levelName.Count;
    }

    public bool IsFlyerLevel(LevelInfoPO info)
    {
        return info != null && info.custom_levelName.Contains(info.loadId + "_" + UserDataManager.User.page);
    }

    public bool CurIsFlyerLevel()
    {
        if (Global.GameModel == GameModel.challenge)
        {
            return false;
        }
        return IsFlyerLevel(GetLevelInfo(UserDataManager.User.level));
    }

    public float GetEenemyALife()
    {
        int level = UserDataManager.User.level;
        LevelInfoPO info = GetLevelInfo(level);
        if (info != null && info.id == level && info.enemyALife > 0)
        {
            return info.enemyALife;
        }
        return ConstantsInfoStatic.LevelMonsterLifeA * Mathf.Pow(level, ConstantsInfoStatic.LevelMonsterLifeB) + ConstantsInfoStatic.LevelMonsterLifeC;
    }

    public int GetOneGold(int level)
    {
        return (int)(ConstantsInfoStatic.LevelOneGoldA * Mathf.Pow(level, ConstantsInfoStatic.LevelOneGoldB) + ConstantsInfoStatic.LevelOneGoldC);
    }

    /// <summary>
    /// The grade whose range holds the hit rate in percent, min inclusive and max exclusive; null
    /// when none does.
    /// </summary>
    public HitRateInfoPO GetHitRate(float value)
    {
        foreach (HitRateInfoPO po in PropertyManager.GetDic<HitRateInfoPO>().Values)
        {
            if (value >= po.min && value < po.max)
            {
                return po;
            }
        }
        return null;
    }

    /// <summary>
    /// The lowest-id challenge open at the player's level and not yet completed.
    /// </summary>
    public ChallengeInfoPO GetNextChallengePo()
    {
        ChallengeInfoPO next = null;
        foreach (ChallengeInfoPO po in PropertyManager.GetDic<ChallengeInfoPO>().Values)
        {
            if (po.openLevel <= UserDataManager.User.level && !SingleBase<UserDataManager>.Instance().IsChallengeComplete(po.id)
                && (next == null || po.id < next.id))
            {
                next = po;
            }
        }
        return next;
    }
}

/*
 * Drives a level progress bar: Init copies the level stages from the property tables and picks out
 * the guns and pendants unlocked by leveling, along with the level at which each appears.
 * GetLeftIndex maps the user's level to a stage index, and the other getters read that stage and
 * the next one, so Init must run before any getter. Icon lookups match exact levels only and
 * return null when nothing sits at that level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using FairyGUI;

public class LevelProgressMgr : SingleBase<LevelProgressMgr>
{
    private List<LevelProgressPO> levels = new List<LevelProgressPO>();

    private List<GunInfoPO> guns = new List<GunInfoPO>();
    private List<int> gunLevels = new List<int>();

    private List<PendantInfoPO> pendants = new List<PendantInfoPO>();
    private List<int> pendantLevels = new List<int>();

    public void Init()
    {
        foreach(var po in PropertyManager.GetDic<LevelProgressPO>().Values)
        {
            levels.Add(po);
        }

        //  提升进度中枪械特殊处理
        bool isAdd = false;
        // record is a running sum of 100 / unlockodds over qualifying guns, and every second gun
        // appends the sum so far, so guns pair up and gunLevels[i] belongs to guns[2i+1]. Example:
        // odds 20 then 25 give record 5 then 9, and only 9 is added. An unpaired last gun adds no
        // entry.
        int record = 0;
        foreach (var po in PropertyManager.GetDic<GunInfoPO>().Values)
        {
            if (po.tryGun == 0 && po.unlockodds > 0)
            {
                guns.Add(po);
                record += 100 / (int)po.unlockodds;
                if (isAdd)
                {
                    gunLevels.Add(record);
                }
                isAdd = !isAdd;
            }
        }

        //  提升进度中挂饰特殊处理
        foreach (var po in PropertyManager.GetDic<PendantInfoPO>().Values)
        {
            if (po.unlockType == 0)
            {
                pendants.Add(po);
                pendantLevels.Add(po.unlockLevel);
            }
        }
    }

	/// <summary>
    /// 通过等级获取对应枪械的图标
    /// </summary>
	public string GetLevelURLGun(int level)
    {
        for (int i = 0; i < gunLevels.Count; i++)
        {
            if (gunLevels[i] == level)
            {
                // gunLevels[i] is the level written by the second gun of pair i.
                return UIPackage.GetItemURL("枪械库", guns[i * 2 + 1].icon_bar_bg);
            }
        }
        return null;
    }

    /// <summary>
    /// 通过等级获取对应挂饰的图标
    /// </summary>
    public string GetLevelURLGuashi(int level)
    {
        for (int i = 0; i < pendantLevels.Count; i++)
        {
            if (pendantLevels[i] == level)
            {
                return UIPackage.GetItemURL("AllGlobal", pendants[i].icon_skin);
            }
        }
        return null;
    }

    /// <summary>
    /// 获取当前总等级
    /// </summary>
    /// <returns></returns>
    public int CurrentLevel()
    {
        return UserDataManager.User.level;
    }

    /// <summary>
    /// 获取在进度条中的左侧数据索引 (超出要有循环)
    /// </summary>
    public int GetLeftIndex(int currentLevel)
    {
        // Non-positive levels fall in no stage, so callers get -1.
        if (currentLevel <= 0)
        {
            return -1;
        }
        int maxIndex = levels.Count - 1;
        int maxLevel = levels[maxIndex].level;
        // Levels past the top stage wrap around. With a top level of 50, level 57 becomes 7 and
        // level 100 becomes 50.
        if (currentLevel > maxLevel)
        {
            currentLevel = (currentLevel - 1) % maxLevel + 1;
        }
        else if (currentLevel == maxLevel)
        {
            return maxIndex - 1;
        }
        // The search starts below the top stage, so the result is at most maxIndex - 1 and index +
        // 1 stays valid for GetLevelNums and GetRightIcon.
        for (int i = maxIndex - 1; i >= 0; i--)
        {
            if (currentLevel >= levels[i].level)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取此阶段需要的升级总数
    /// </summary>
    public int GetLevelNums(int index)
    {
        // Example: stages at levels 10 and 20 give 10 upgrades for stage index 0.
        return levels[index + 1].level - levels[index].level;
    }

    /// <summary>
    /// 左边的数值
    /// </summary>
    public int GetLeftLevel(int index)
    {
        return levels[index].level;
    }

    public string GetLeftIcon(int index)
    {
        return levels[index].icon;
    }

    public string GetRightIcon(int index)
    {
        return levels[index + 1].icon;
    }
}

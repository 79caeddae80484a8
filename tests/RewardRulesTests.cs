using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the progress and reward classes: online time, time away, achievement counts.
/// </summary>
public class RewardRulesTests
{
    [Fact]
    public void OnlineRewardIsClaimableAfterItsTime() => GameSandbox.Run(typeof(RewardRulesTests), nameof(OnlineReward));

    public static void OnlineReward()
    {
        GameSandbox.LoadTables();
        UserDataManager.Instance().Init();
        OnlineInfoPO first = OnlineRewardManager.Instance().GetCurRewardInfo();
        Assert.Equal(OnlineRewardManager.Instance().infos[0], first);
        PlayerLoop.RunFrames((int)((first.onlineTime - 1) / PlayerLoop.FrameStep));
        Assert.True(UserDataManager.OnlineRewardTime() < first.onlineTime);
        PlayerLoop.RunFrames((int)(2 / PlayerLoop.FrameStep));
        Assert.True(UserDataManager.OnlineRewardTime() >= first.onlineTime);
        UserDataManager.RecordOnlineReward(first.id);
        Assert.Equal(OnlineRewardManager.Instance().infos[1], OnlineRewardManager.Instance().GetCurRewardInfo());
    }

    private static int GoldAfterMinutesAway(int minutes)
    {
        PlayerPrefs.SetString("OfflineAwardTime", DateTime.Now.AddMinutes(-minutes).Ticks.ToString());
        OfflineAwardManager.GetInstance().GetOfflineAward();
        return OfflineAwardManager.GetInstance().GetAwardGold();
    }

    [Fact]
    public void OfflineGoldGrowsWithTimeAwayUpToItsCap() => GameSandbox.Run(typeof(RewardRulesTests), nameof(OfflineGold));

    public static void OfflineGold()
    {
        GameSandbox.LoadTables();
        Assert.Equal(0, OfflineAwardManager.GetInstance().GetAwardGold());
        Assert.Equal(0, GoldAfterMinutesAway(ConstantsInfoStatic.OfflineminTime - 1));
        Assert.Equal(90, GoldAfterMinutesAway(60));
        Assert.Equal(180, GoldAfterMinutesAway(ConstantsInfoStatic.OfflineMaxTime * 5));
        Assert.Equal(0, OfflineAwardManager.GetInstance().GetAwardGold());
    }

    [Fact]
    public void AchievementBecomesTakeableAtItsTarget() => GameSandbox.Run(typeof(RewardRulesTests), nameof(AchievementTarget));

    public static void AchievementTarget()
    {
        GameSandbox.LoadTables();
        UserDataManager.Instance().Init();
        int target = PropertyManager.GetValue<AchievementInfoPO>((int)AchievementType.RoleShot).nums[0];
        int told = 0;
        NotificationCenter.DefaultCenter().AddObserver(new object(), n => told++, "ACHIEVEMENT_STATE");
        AchievementUtils.UpdateTimes(AchievementType.RoleShot, target - 1);
        Assert.False(AchievementUtils.CheckAward());
        AchievementUtils.UpdateTimes(AchievementType.RoleShot, 1);
        Assert.True(AchievementUtils.CheckAward());
        AchievementUtils.UpdateTimes(AchievementType.RoleShot, 1);
        Assert.Equal(1, told);
        Assert.Equal(AchievementType.RoleShot, (AchievementType)AchievementUtils.GetSortedInfos()[0].id);
    }
}

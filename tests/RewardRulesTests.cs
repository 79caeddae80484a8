/*
 * Checks the offline gold reward in GameSandbox with the tables loaded: it back-dates the stored
 * leave time in PlayerPrefs, then reads the gold the manager works out.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the offline reward: no gold under its least time away, none past its cap.
/// </summary>
public class RewardRulesTests
{
    private static int GoldAfterMinutesAway(int minutes)
    {
        // Stores a leave time of exactly the given minutes ago, as a string of DateTime ticks.
        PlayerPrefs.SetString("OfflineAwardTime", DateTime.Now.AddMinutes(-minutes).Ticks.ToString());
        OfflineAwardManager.GetInstance().GetOfflineAward();
        return OfflineAwardManager.GetInstance().GetAwardGold();
    }

    [Fact]
    public void OfflineGoldStartsAtItsLeastTimeAwayAndStopsAtItsCap() => GameSandbox.Run(typeof(RewardRulesTests), nameof(OfflineGold));

    public static void OfflineGold()
    {
        GameSandbox.LoadTables();
        Assert.Equal(0, OfflineAwardManager.GetInstance().GetAwardGold());
        Assert.Equal(0, GoldAfterMinutesAway(ConstantsInfoStatic.OfflineminTime - 1));
        Assert.Equal(90, GoldAfterMinutesAway(60));
        Assert.Equal(180, GoldAfterMinutesAway(ConstantsInfoStatic.OfflineMaxTime * 5));
        // The test expects a second read straight after the capped one to give 0.
        Assert.Equal(0, OfflineAwardManager.GetInstance().GetAwardGold());
    }
}

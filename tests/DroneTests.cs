using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ZhuJieMian;
using static GameSandbox;

/// <summary>
/// The drone: called into a battle by a player who owns it, upgraded from parts, given by an award once.
/// </summary>
public class DroneTests
{
    [Fact]
    public void OwnedDroneFightsInBattleAndComesBack()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(DroneTests), nameof(Own), dir);
        GameSandbox.Run(typeof(DroneTests), nameof(BattleFlow), dir);
    }

    public static void Own()
    {
        GameSandbox.StartGame();
        SingleBase<UserDataManager>.Instance().OwnedUAV(DroneManager.DEF_DRONE);
    }

    /// <summary>
    /// The main screen calls the owned drone onto the level; the battle's drone button sends it to
    /// fight, where it shoots the soldiers on its own, page after page, and it comes back at the end.
    /// </summary>
    public static void BattleFlow()
    {
        GameSandbox.StartGame();
        DroneControl drone = DroneManager.GetInstance().Drone;
        Assert.NotNull(drone);
        var states = new List<DroneState>();
        NotificationCenter.DefaultCenter().AddObserver(drone, n => states.Add((DroneState)n.Object), "DRONE_CHANGE_STATE");

        Window<UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        var battle = Window<UI_BattleUI>(FUIWindowId.BattleUI);
        Assert.True(battle.m_btn_drone.visible);
        Assert.Equal("x0", battle.m_btn_drone.m_battery.m_title.text);
        battle.m_btn_drone.onClick.Call();
        Assert.False(battle.m_btn_drone.enabled);
        Assert.True(RunUntil(() => states.Contains(DroneState.Battle)));
        Assert.True(battle.m_btn_drone.enabled && battle.m_btn_drone.m_btn_back.visible);
        // Alone, the drone clears both pages of the level, then flies home at its end.
        Assert.True(RunUntil(() => states.Contains(DroneState.Fall), 6000));
        Assert.Equal(FUIInterfaceId.BattleWin, FUIManager.Instance().GetCurInterface());
        Assert.Equal(new[] { DroneState.Battle, DroneState.Fall }, states);
        Assert.True(UserDataManager.GetDroneDatteryData().curEnergy < 100);
        Assert.True(battle.m_btn_drone.enabled && battle.m_btn_drone.m_btn_go.visible);
        NoExceptions();
    }

    [Fact]
    public void AwardGivesTheDroneOnceAndUpgradesIt()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(DroneTests), nameof(AwardFlow), dir);
        GameSandbox.Run(typeof(DroneTests), nameof(AwardKept), dir);
    }

    /// <summary>
    /// The last tier of RocketKillRole gives drone 101: the award window opens once, and the rewards'
    /// upgrade turns the parts the drone's row asks for (prop_Fire) into a damage level. The award
    /// window's button then shows the auto video, as the online setting asks.
    /// </summary>
    public static void AwardFlow()
    {
        GameSandbox.StartGame();
        BXSDKSettings.Online["OPEN_FORCE_GET_UAV_VIDEO"] = "1";
        DroneInfoPO info = PropertyManager.GetValue<DroneInfoPO>(DroneManager.DEF_DRONE);
        UserDataManager.AddDronePropFire(info.prop_Fire + 1);
        Window<UI_MainUI>(FUIWindowId.MainUI).m_btn_inAchievement.onClick.Call();
        var ui = Shown<ChengJiu.UI_AchievementUI>();
        AchievementUtils.UpdateTimes(AchievementType.RocketKillRole, 200);
        for (int tier = 0; tier < 2; tier++)
        {
            Row(ui, AchievementType.RocketKillRole).m_btn_lq.onClick.Call();
        }
        Assert.False(SingleBase<UserDataManager>.Instance().IsOwnedUAV(DroneManager.DEF_DRONE));
        Assert.IsType<FUIWindow_AchievementUIVO>(FUIPopupManager.Instance().GetTopControlWindow());

        Row(ui, AchievementType.RocketKillRole).m_btn_lq.onClick.Call();
        Row(ui, AchievementType.RocketKillRole).m_btn_lq.onClick.Call();
        Assert.True(SingleBase<UserDataManager>.Instance().IsOwnedUAV(DroneManager.DEF_DRONE));
        Assert.Equal(DroneManager.DEF_DRONE, SingleBase<UserDataManager>.Instance().GetUseUAV());
        var award = Assert.IsType<FUIWindow_WurenjiAwardUIVO>(FUIPopupManager.Instance().GetTopControlWindow());
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().Hurt_level);
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().prop_Fire);

        ((UI_WurenjiAwardUI)award.Window).m_com.m_btn_tiyan.onClick.Call();
        Assert.IsType<FUIWindow_AchievementUIVO>(FUIPopupManager.Instance().GetTopControlWindow());
        Assert.Equal(FUIInterfaceId.AutoVideoUI, FUIManager.Instance().GetCurInterface());
        NoExceptions();
    }

    /// <summary>
    /// The next start keeps the drone and its level.
    /// </summary>
    public static void AwardKept()
    {
        GameSandbox.StartGame();
        Assert.True(SingleBase<UserDataManager>.Instance().IsOwnedUAV(DroneManager.DEF_DRONE));
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().Hurt_level);
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().prop_Fire);
    }

    [Fact]
    public void BatteryRewardRefillsASpentBatteryAndPartsRaiseTheLevel()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(DroneTests), nameof(BatteryAndParts), dir);
        GameSandbox.Run(typeof(DroneTests), nameof(BatteryAndPartsKept), dir);
    }

    /// <summary>
    /// BoomShot's first tier gives a battery and its second the parts (prop_Fire) that the drone's
    /// row asks for: the spent drone can fly again, and the parts become a damage level.
    /// </summary>
    public static void BatteryAndParts()
    {
        GameSandbox.StartGame();
        SingleBase<UserDataManager>.Instance().OwnedUAV(DroneManager.DEF_DRONE);
        UserDataManager.ReduceDroneDattery(UserDataManager.GetDroneDatteryData().curEnergy);
        Assert.False(UserDataManager.IsDroneDatteryEnergy());

        Window<UI_MainUI>(FUIWindowId.MainUI).m_btn_inAchievement.onClick.Call();
        var ui = Shown<ChengJiu.UI_AchievementUI>();
        AchievementUtils.UpdateTimes(AchievementType.BoomShot, 50);
        Row(ui, AchievementType.BoomShot).m_btn_lq.onClick.Call();
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().number);
        Assert.True(UserDataManager.IsDroneDatteryEnergy());
        Row(ui, AchievementType.BoomShot).m_btn_lq.onClick.Call();
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().Hurt_level);
        Assert.Equal(0, UserDataManager.GetDroneDatteryData().prop_Fire);
        NoExceptions();
    }

    /// <summary>The next start keeps the battery and the level, and the drone flies into the battle.</summary>
    public static void BatteryAndPartsKept()
    {
        GameSandbox.StartGame();
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().number);
        Assert.Equal(1, UserDataManager.GetDroneDatteryData().Hurt_level);

        Window<UI_MainUI>(FUIWindowId.MainUI).m_btn_start.onClick.Call();
        Assert.True(RunUntil(() => Global.IsGameState(GameState.Battle)));
        var battle = Window<UI_BattleUI>(FUIWindowId.BattleUI);
        battle.m_btn_drone.onClick.Call();
        Assert.False(battle.m_btn_drone.enabled);
        NoExceptions();
    }
}

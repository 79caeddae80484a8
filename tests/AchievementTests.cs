using ChengJiu;
using FairyGUI;
using UnityEngine;
using Xunit;
using ZhuJieMian;
using static GameSandbox;

/// <summary>
/// Achievements and medals from the main screen: a tier's award and a medal's rewards, each taken once.
/// </summary>
public class AchievementTests
{
    [Fact]
    public void AchievementAwardTakenOnce() => GameSandbox.Run(typeof(AchievementTests), nameof(AchievementFlow));

    [Fact]
    public void MedalRewardTakenOnce()
    {
        string dir = System.IO.Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(AchievementTests), nameof(MedalFlow), dir);
        GameSandbox.Run(typeof(AchievementTests), nameof(MedalSpentSaved), dir);
    }

    [Fact]
    public void SignInRewardClosesAfterCoinFly() => GameSandbox.Run(typeof(AchievementTests), nameof(SignFlow));

    /// <summary>Day 1's gold, taken on the sign-in page: the window waits for the coin fly (1.2 s), then closes.</summary>
    public static void SignFlow()
    {
        GameSandbox.StartGame();
        Shown<UI_MainUI>().m_btn_inAchievement.onClick.Call();
        UI_AchievementUI ui = Shown<UI_AchievementUI>();
        int gold = UserDataManager.GetCurrency(CurrencyType.gold);
        UI_Com_list_2 day1 = (UI_Com_list_2)ui.m_list2.GetChildAt(0);
        Assert.True(day1.m_btn_lq.visible);
        day1.m_btn_lq.onClick.Call();
        PlayerLoop.RunFrames(30);
        Assert.NotNull(Shown<UI_AchievementUI>());
        Assert.Equal(gold + 100, UserDataManager.GetCurrency(CurrencyType.gold));
        PlayerLoop.RunFrames(60);
        Assert.Null(Shown<UI_AchievementUI>());
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void AchievementFlow()
    {
        GameSandbox.StartGame();
        UI_MainUI main = Shown<UI_MainUI>();
        main.m_btn_inAchievement.onClick.Call();
        UI_AchievementUI ui = Shown<UI_AchievementUI>();
        Assert.Equal(10, ui.m_list.numChildren);
        Assert.Equal("0/10", Row(ui, AchievementType.RoleShot).m_num.text);
        Assert.True(Row(ui, AchievementType.RoleShot).m_btn_wdc.visible);

        // Ten kills, as PhysxRole counts them: the row becomes takeable.
        for (int i = 0; i < 10; i++)
        {
            AchievementUtils.UpdateTimes(AchievementType.RoleShot, 1);
        }
        UI_Com_list_1 row = Row(ui, AchievementType.RoleShot);
        Assert.Equal("10/10", row.m_num.text);
        Assert.True(row.m_btn_lq.visible);
        Assert.True(ui.m_btn_c.m_hot.visible);

        int gold = UserDataManager.GetCurrency(CurrencyType.gold);
        row.m_btn_lq.onClick.Call();
        row.m_btn_lq.onClick.Call();
        Assert.Equal(gold + 300, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.Equal(1, AchievementUtils.GetStep((int)AchievementType.RoleShot));
        row = Row(ui, AchievementType.RoleShot);
        Assert.Equal("10/50", row.m_num.text);
        Assert.True(row.m_btn_wdc.visible);
        Assert.False(row.m_btn_lq.visible);

        // The last two tiers (gold, then a gun through NewGunUI); then the row shows taken.
        AchievementUtils.UpdateTimes(AchievementType.RoleShot, 190);
        Row(ui, AchievementType.RoleShot).m_btn_lq.onClick.Call();
        Row(ui, AchievementType.RoleShot).m_btn_lq.onClick.Call();
        PlayerLoop.RunFrames(30);
        row = Row(ui, AchievementType.RoleShot);
        Assert.True(row.m_btn_ylq.visible);
        Assert.False(row.m_btn_lq.visible);
        Assert.Equal("200/200", row.m_num.text);
        Assert.Equal(3, AchievementUtils.GetStep((int)AchievementType.RoleShot));
        Assert.Equal(GunDataType.Owned, UserDataManager.GetGunData(103).type);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void MedalFlow()
    {
        GameSandbox.StartGame();
        UI_MainUI main = Shown<UI_MainUI>();
        main.m_btn_medal.onClick.Call();
        UI_MedalUI medals = Shown<UI_MedalUI>();
        Assert.Equal(2, medals.m_com.m_list.numChildren);
        Assert.Equal("0/10", medals.m_com.m_prodes.text);
        medals.m_com.m_btn_get.onClick.Call();

        // Ten videos watched to the end earn a medal (the player's own medals spent first would
        // stand in for videos).
        UserDataManager.SubCurrency(CurrencyType.medal, UserDataManager.GetCurrency(CurrencyType.medal));
        for (int i = 0; i < 10; i++)
        {
            Assert.Null(Shown<UI_GetMedalUI>());
            ADDataManager.ShowRewardVideo((result, desc) => { }, Statistics.Video_Point_Name.upgrade_damage_main_ui);
            PlayerLoop.RunFrames(10);
        }
        UI_GetMedalUI got = Shown<UI_GetMedalUI>();
        Assert.NotNull(got);
        got.m_ns.m_btn_close.onClick.Call();
        UI_GetRewardUI reward = Shown<UI_GetRewardUI>();
        Assert.Equal(2, reward.m_com.m_list.numChildren);
        Assert.Equal(0, UserDataManager.GetCurrency(CurrencyType.videoTimes));

        int gold = UserDataManager.GetCurrency(CurrencyType.gold);
        reward.m_com.m_btn_get.onClick.Call();
        PlayerLoop.RunFrames(10);
        Assert.Equal(1, UserDataManager.GetCurrency(CurrencyType.medal));
        Assert.Equal(gold + 1000, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.Null(Shown<UI_GetRewardUI>());
        Assert.Null(Shown<UI_GetMedalUI>());

        // The medal pays for the rocket try in place of a video; the next video is counted.
        Shown<UI_MainUI>().m_btn_try_gun.onClick.Call();
        Assert.Equal(0, UserDataManager.GetCurrency(CurrencyType.medal));
        ADDataManager.ShowRewardVideo((result, desc) => { }, Statistics.Video_Point_Name.upgrade_damage_main_ui);
        PlayerLoop.RunFrames(10);
        Assert.Equal(1, UserDataManager.GetCurrency(CurrencyType.videoTimes));
        Assert.Empty(PlayerLoop.Exceptions);
    }

    /// <summary>After a restart the spent medal stays spent and the watched video stays counted.</summary>
    public static void MedalSpentSaved()
    {
        GameSandbox.LoadTables();
        UserDataManager.Instance().Init();
        Assert.Equal(0, UserDataManager.GetCurrency(CurrencyType.medal));
        Assert.Equal(1, UserDataManager.GetCurrency(CurrencyType.videoTimes));
    }
}

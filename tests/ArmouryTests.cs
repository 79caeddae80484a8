using FairyGUI;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// The armoury from the main screen: the guns, a gun unlocked by the win progress and put on.
/// </summary>
public class ArmouryTests
{
    static QiangXieKu.UI_ArmouryMainCom Armoury()
    {
        return ((QiangXieKu.UI_ArmouryMainUI)FUIManager.Instance().GetWindow(FUIWindowId.ArmouryMainUI).Window).m_com;
    }

    /// <summary>
    /// A level won: the win screen in place of the battle, its unlock bar run out.
    /// </summary>
    static void Win()
    {
        FUIManager.HideIF(FUIInterfaceId.Main);
        UIUtils.BattleToWin();
        PlayerLoop.RunFrames(150);
    }

    [Fact]
    public void GunUnlockedByWinsIsUsedThroughTheArmoury() => GameSandbox.Run(typeof(ArmouryTests), nameof(UnlockAndUse));

    public static void UnlockAndUse()
    {
        GameSandbox.StartGame();
        PlayerLoop.RunFrames(10);
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_inArmoury.onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.Equal(FUIInterfaceId.Armoury, FUIManager.Instance().GetCurInterface());
        var com = Armoury();
        Assert.Equal("sniper", com.m_name.m_name.text);
        Assert.True(com.m_btn_use.visible);
        com.m_btn_right.onClick.Call();
        Assert.Equal("rifle", com.m_name.m_name.text);
        Assert.True(com.m_btn_Lock.visible && com.m_com_kill.visible && !com.m_btn_change.visible);
        Assert.Equal(0, com.m_kill_bar.value);

        // The rifle's row asks two wins (unlockodds 50): after one the armoury shows half.
        com.m_btn_back.onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
        Win();
        var win = (ZhuJieMian.UI_BattleWinUI)FUIManager.Instance().GetWindow(FUIWindowId.BattleWinUI).Window;
        Assert.Null(Shown<ZhuJieMian.UI_NewGunUI>());
        win.m_com.m_btn_next.onClick.Call();
        PlayerLoop.RunFrames(60);
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_inArmoury.onClick.Call();
        PlayerLoop.RunFrames(5);
        com.m_btn_right.onClick.Call();
        Assert.Equal(50, com.m_kill_bar.value);
        com.m_btn_back.onClick.Call();
        PlayerLoop.RunFrames(5);

        // The second win unlocks it: the new-gun popup shows it; refused there, the armoury has it.
        Win();
        var newGun = Shown<ZhuJieMian.UI_NewGunUI>();
        Assert.Equal("rifle", newGun.m_com.m_name.text);
        newGun.m_com.m_btn_back.onClick.Call();
        PlayerLoop.RunFrames(60);
        Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_inArmoury.onClick.Call();
        PlayerLoop.RunFrames(5);
        com.m_btn_right.onClick.Call();
        // Got through the advert, or a medal when the player has one.
        var get = com.m_btn_get_vido.visible ? com.m_btn_get_vido : com.m_btn_get_medal;
        Assert.True(get.visible && !com.m_btn_Lock.visible && !com.m_com_kill.visible);
        get.onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.True(com.m_btn_change.visible);
        com.m_btn_change.onClick.Call();
        Assert.True(com.m_btn_use.visible);
        Assert.Equal(102, UserDataManager.GetCurGunId());
        Assert.Equal(102, GunManager.GetInstance().GetCurrGun().data.gunId);
        Assert.True(PlayerLoop.Exceptions.Count == 0, string.Join("\n----\n", PlayerLoop.Exceptions));
    }

    [Fact]
    public void GunGotAsARewardIsNotUnlockedAgainByWins() => GameSandbox.Run(typeof(ArmouryTests), nameof(RewardedGunStaysOwned));

    public static void RewardedGunStaysOwned()
    {
        GameSandbox.LoadTables();
        int id = UserDataManager.User.unlockGun.unLockGunId;
        UserDataManager.SetOwnedGun(id);
        GunDataManager guns = GunDataManager.Instance();
        for (int i = 0; i < 100; i++)
        {
            Assert.NotEqual(id, guns.AddLockGunProgress(true));
        }
        Assert.Equal(GunDataType.Owned, UserDataManager.GetGunData(id).type);
    }
}

using System;
using System.IO;
using UnityEngine;
using Xunit;
using AllGlobal;
using ZhuJieMian;

/// <summary>
/// The online reward through the main screen's online button and its window, and the offline
/// reward that the main screen shows on a start after time away; the gold taken is read back in a new game.
/// </summary>
public class OnlineOfflineTests
{
    /// <summary>The gold a new save starts with.</summary>
    const int NewPlayerGold = 50;

    const int MinutesAway = 60;

    /// <summary>An hour's earnings at earnings level 1.</summary>
    const int OfflineGold = 90;

    static T Top<T>() where T : FUIWindowBase
    {
        return Assert.IsType<T>(FUIPopupManager.Instance().GetTopControlWindow());
    }

    [Fact]
    public void OnlineRewardIsClaimedOnceAfterItsTimeAndSaved()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(OnlineOfflineTests), nameof(ClaimOnline), dir);
        GameSandbox.Run(typeof(OnlineOfflineTests), nameof(OnlineSaved), dir);
    }

    public static void ClaimOnline()
    {
        GameSandbox.StartGame();
        // The online button shows from level 3.
        UserDataManager.User.level = 3;
        NotificationCenter.DefaultCenter().PostNotification("REFRESH_OL_PARAM");
        UI_MainUI main = (UI_MainUI)FUIManager.Instance().GetWindow(FUIWindowId.MainUI).Window;
        Assert.True(main.m_btn_online.visible);
        OnlineInfoPO first = OnlineRewardManager.Instance().infos[0];
        PlayerLoop.RunFrames((int)((first.onlineTime + 1) / PlayerLoop.FrameStep));
        Assert.Equal("可领取", main.m_btn_online.m_title.text);

        main.m_btn_online.onClick.Call();
        UI_OnlineUI online = (UI_OnlineUI)Top<FUIWindow_OnlineUIVO>().Window;
        UI_Com_icon_bz item = (UI_Com_icon_bz)online.m_com.m_list.GetChildAt(0);
        Assert.True(item.m_get.visible);
        Assert.True(online.m_com.m_btn_get.visible);
        online.m_com.m_btn_get.onClick.Call();
        PlayerLoop.RunFrames(120);
        Assert.Equal(NewPlayerGold + first.rewardValue, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.Null(online.parent);

        // Taken: the next opening shows it got and waits for the next row.
        main.m_btn_online.onClick.Call();
        Assert.True(item.m_geted.visible);
        Assert.False(online.m_com.m_btn_get.visible);
        Assert.True(online.m_com.m_btn_wait.visible);
        Assert.Equal(NewPlayerGold + first.rewardValue, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void OnlineWindowReopenedCountsDownOnce() => GameSandbox.Run(typeof(OnlineOfflineTests), nameof(ReopenOnline));

    public static void ReopenOnline()
    {
        GameSandbox.StartGame();
        UI_MainUI main = (UI_MainUI)FUIManager.Instance().GetWindow(FUIWindowId.MainUI).Window;
        OnlineInfoPO first = OnlineRewardManager.Instance().infos[0];
        main.m_btn_online.onClick.Call();
        UI_OnlineUI online = (UI_OnlineUI)Top<FUIWindow_OnlineUIVO>().Window;
        online.m_com.m_btn_close.onClick.Call();
        main.m_btn_online.onClick.Call();
        Assert.True(online.m_com.m_btn_wait.visible);
        PlayerLoop.RunFrames((int)((first.onlineTime - UserDataManager.OnlineRewardTime() - 2) / PlayerLoop.FrameStep));
        Assert.True(UserDataManager.OnlineRewardTime() < first.onlineTime);
        Assert.False(online.m_com.m_btn_get.visible);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void OnlineSaved()
    {
        GameSandbox.LoadTables();
        UserDataManager.Instance().Init();
        OnlineInfoPO first = OnlineRewardManager.Instance().infos[0];
        Assert.Equal(NewPlayerGold + first.rewardValue, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.True(UserDataManager.IsGetOnlineReward(first.id));
    }

    /// <summary>
    /// Starts the game as if the last one had been left MinutesAway minutes ago; returns the offline
    /// window, which must be on top of the main screen.
    /// </summary>
    static UI_OfflineUI StartAfterTimeAway()
    {
        PlayerPrefs.SetString("OfflineAwardTime", DateTime.Now.AddMinutes(-MinutesAway).Ticks.ToString());
        PlayerPrefs.Save();
        GameSandbox.StartGame();
        UI_OfflineUI offline = (UI_OfflineUI)Top<FUIWindow_OfflineUIVO>().Window;
        Assert.Equal(OfflineGold.ToString(), offline.m_com.m_awardGold.m_gold_hd.text);
        return offline;
    }

    [Fact]
    public void OfflineGoldIsShownOnAStartAfterTimeAwayAndTaken()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(OnlineOfflineTests), nameof(TakeOffline), dir);
        GameSandbox.Run(typeof(OnlineOfflineTests), nameof(OfflineSaved), dir);
    }

    public static void TakeOffline()
    {
        UI_OfflineUI offline = StartAfterTimeAway();
        offline.m_com.m_btn_close.onClick.Call();
        PlayerLoop.RunFrames(60);
        Assert.Equal(NewPlayerGold + OfflineGold, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.Null(offline.parent);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void OfflineSaved()
    {
        GameSandbox.LoadTables();
        UserDataManager.Instance().Init();
        Assert.Equal(NewPlayerGold + OfflineGold, UserDataManager.GetCurrency(CurrencyType.gold));
    }

    [Fact]
    public void OfflineGoldIsDoubledAfterAnAdvert() => GameSandbox.Run(typeof(OnlineOfflineTests), nameof(DoubleOffline));

    public static void DoubleOffline()
    {
        UI_OfflineUI offline = StartAfterTimeAway();
        // A new player has no medal, so the double button plays an advert.
        Assert.False(offline.m_com.m_btn_double_medal.visible);
        Assert.True(offline.m_com.m_btn_double.visible);
        offline.m_com.m_btn_double.onClick.Call();
        PlayerLoop.RunFrames(60);
        Assert.Equal(NewPlayerGold + 2 * OfflineGold, UserDataManager.GetCurrency(CurrencyType.gold));
        Assert.Null(offline.parent);
        Assert.Empty(PlayerLoop.Exceptions);
    }
}

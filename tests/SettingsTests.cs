using System.IO;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// Settings (music kept across starts), the GM panel reached from settings, the automatic adverts'
/// daily cap, each from the main screen of a started game.
/// </summary>
public class SettingsTests
{
    /// <summary>The main screen's music button opens the settings.</summary>
    static ZhuJieMian.UI_SetUI OpenSettings()
    {
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_music.onClick.Call();
        PlayerLoop.RunFrames(5);
        FUIWindowBase set = FUIPopupManager.Instance().GetTopControlWindow();
        Assert.IsType<FUIWindow_SetUIVO>(set);
        return (ZhuJieMian.UI_SetUI)set.Window;
    }

    [Fact]
    public void MusicSettingKeptAcrossStarts()
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName;
        GameSandbox.Run(typeof(SettingsTests), nameof(TurnMusicOff), dir);
        GameSandbox.Run(typeof(SettingsTests), nameof(StartsWithMusicOff), dir);
    }

    public static void TurnMusicOff()
    {
        GameSandbox.StartGame();
        ZhuJieMian.UI_SetUI set = OpenSettings();
        Assert.Equal(1, set.m_com.m_btn_select.c_type.selectedIndex);
        set.m_com.m_btn_select.onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.False(AudioManager.IsBGMOn);
        Assert.False(AudioManager.IsSoundOn);
        Assert.Equal(0, set.m_com.m_btn_select.c_type.selectedIndex);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    public static void StartsWithMusicOff()
    {
        GameSandbox.StartGame();
        Assert.False(AudioManager.IsBGMOn);
        Assert.False(AudioManager.IsSoundOn);
        Assert.Equal(0, OpenSettings().m_com.m_btn_select.c_type.selectedIndex);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void GmGoldShownOnMainScreen() => GameSandbox.Run(typeof(SettingsTests), nameof(GmGold));

    public static void GmGold()
    {
        GameSandbox.StartGame();
        UserDataManager.AddCurrency(CurrencyType.gold, 7);
        int gold = UserDataManager.GetCurrency(CurrencyType.gold);
        // The hidden entry: ten taps show the input, "GM" + the gold + Enter opens the panel.
        ZhuJieMian.UI_SetUI set = OpenSettings();
        for (int i = 0; i < 10; i++)
            set.m_com.m_btn_gm.onClick.Call();
        Assert.True(set.m_com.m_input.visible);
        set.m_com.m_input.text = "GM" + gold + "\n";
        set.m_com.m_input.onChanged.Call();
        PlayerLoop.RunFrames(5);
        FUIWindowBase gmVO = FUIPopupManager.Instance().GetTopControlWindow();
        Assert.IsType<FUIWindow_GMUIVO>(gmVO);
        Assert.Null(set.parent);

        // The panel takes the game into battle; the command runs on Enter and closes the panel.
        var gm = (ZhuJieMian.UI_GMUI)gmVO.Window;
        gm.m_input.text = "gold=100\n";
        gm.m_input.onChanged.Call();
        PlayerLoop.RunFrames(5);
        Assert.Null(gm.parent);
        Assert.Equal(gold + 100, UserDataManager.GetCurrency(CurrencyType.gold));

        var battle = (ZhuJieMian.UI_BattleUI)FUIManager.Instance().GetWindow(FUIWindowId.BattleUI).Window;
        battle.m_btn_back.onClick.Call();
        PlayerLoop.RunFrames(60);
        Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
        Assert.Equal("" + (gold + 100), Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_goldbar.m_gold.text);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void AutoAdvertCapReached() => GameSandbox.Run(typeof(SettingsTests), nameof(AdvertCap));

    /// <summary>
    /// The lucky-pick window's close plays the automatic advert: a rewarded one, each watched to
    /// the end counted once, until the day's cap (AUTO_AWARD_PLAY_MAX, 8 by default); then an
    /// interstitial, which counts nothing.
    /// </summary>
    public static void AdvertCap()
    {
        GameSandbox.StartGame();
        int closes = 0;
        for (int i = 1; i <= 9; i++)
        {
            var hongYun = (ZhuJieMian.UI_HongYunUI)FUIPopupManager.Show(FUIWindowId.HongYunUI, (System.Action)(() => closes++)).Window;
            PlayerLoop.RunFrames(200);
            hongYun.m_com.m_btn_close.onClick.Call();
            PlayerLoop.RunFrames(5);
            Assert.Equal(i, closes);
            Assert.Equal(System.Math.Min(i, 8), PlayerPrefs.GetInt("everyDayPlayAwardCount", 0));
            Assert.Equal(System.Math.Min(i, 8), UserDataManager.GetCurrency(CurrencyType.videoTimes));
        }
        Assert.Empty(PlayerLoop.Exceptions);
    }
}

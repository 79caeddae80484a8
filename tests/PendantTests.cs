using FairyGUI;
using UnityEngine;
using Xunit;
using static GameSandbox;

/// <summary>
/// A pendant unlocked by passing a level: the unlock popup after the win, got there and worn, then
/// shown in use on the armoury's pendant tab.
/// </summary>
public class PendantTests
{
    [Fact]
    public void PassingTheLevelUnlocksThePendantOnceAndItIsWorn() => GameSandbox.Run(typeof(PendantTests), nameof(UnlockAndEquip));

    /// <summary>
    /// The pendant row (prototype.pendant.json) names level 2: passing level 1 reaches it.
    /// </summary>
    public static void UnlockAndEquip()
    {
        GameSandbox.StartGame();
        PendantInfoPO pendant = PropertyManager.GetValue<PendantInfoPO>(1);
        Assert.Equal(2, pendant.unlockLevel);
        Assert.True(UserDataManager.Instance().IsLockPendant(pendant.id));

        var win = WinLevel();

        // The win opens the popup for the pendant, which is now unlocked and so not offered again.
        var vo = Assert.IsType<FUIWindow_UnLockPendantUIVO>(FUIPopupManager.Instance().GetTopControlWindow());
        var popup = ((ZhuJieMian.UI_UnLockPendantUI)vo.Window).m_com;
        Assert.Equal(pendant.name, popup.m_Text_name.text);
        Assert.True(UserDataManager.Instance().HavePendantUnclaimed(pendant.id));
        Assert.Null(PendantManager.Instance().GetNextUnLock(UserDataManager.User.level));

        // Got through the advert (or a medal): owned, worn and saved; the popup closes.
        (popup.m_btn_video.visible ? popup.m_btn_video : popup.m_btn_medal).onClick.Call();
        PlayerLoop.RunFrames(5);
        Assert.Null(FUIPopupManager.Instance().GetTopControlWindow());
        Assert.True(UserDataManager.Instance().HavePendantOwned(pendant.id));
        Assert.Equal(pendant.id, UserDataManager.Instance().GetUsePendantId());
        Assert.Equal(pendant.id, UserDataManager.JsonToObject<PendantData>(PlayerPrefs.GetString(nameof(PendantData))).useId);

        win.m_com.m_btn_next.onClick.Call();
        PlayerLoop.RunFrames(60);
        Assert.Equal(FUIInterfaceId.Main, FUIManager.Instance().GetCurInterface());
        Window<ZhuJieMian.UI_MainUI>(FUIWindowId.MainUI).m_btn_inArmoury.onClick.Call();
        PlayerLoop.RunFrames(5);
        var armoury = Window<QiangXieKu.UI_ArmouryMainUI>(FUIWindowId.ArmouryMainUI).m_com;
        armoury.m_btn_decorate.onClick.Call();
        Assert.Equal(pendant.name, armoury.m_name_guazhui.m_name.text);
        Assert.True(armoury.m_btn_guzhui_syz.visible && !armoury.m_btn_use_gauzhui.visible && !armoury.m_unlockgz_desc.visible);
        NoExceptions();
    }
}

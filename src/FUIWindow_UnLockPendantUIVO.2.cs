using System.Collections;
using BXGame;
using BXSDK.NotificationExample;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

/// <summary>
/// Cosmetic unlock popup. A param carries a pendant id that is owned straight away; without one,
/// the next pendant for the player level is unlocked.
/// </summary>
public class FUIWindow_UnLockPendantUIVO : FUIWindowBase
{
    protected UI_UnLockPendantUI _fui;
    private PendantInfoPO unlockPendant;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(OnClose);
        _fui.m_com.m_btn_video.onClick.Add(VideoTryGun);
        _fui.m_com.m_btn_medal.onClick.Add(VideoTryGun);
        _fui.m_com.m_btn_get.onClick.Add(FreeGet);
    }

    public override void ReStart()
    {
        if (param != null)
        {
            // Param layout: element 0 is the pendant id as an int.
            int id = (int) ((ArrayList) param)[0];
            unlockPendant = PropertyManager.GetValue<PendantInfoPO>(id);
            UserDataManager.Instance().OwnedPendant(id);
            _fui.m_com.m_btn_get.visible = true;
            _fui.m_com.m_btn_video.visible = false;
        }
        else
        {
            _fui.m_com.m_btn_get.visible = false;
            bool haveMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
            _fui.m_com.m_btn_medal.visible = haveMedal;
            _fui.m_com.m_btn_video.visible = !haveMedal;
            unlockPendant = PendantManager.Instance().GetNextUnLock(UserDataManager.User.level);
            if (unlockPendant != null)
            {
                UserDataManager.Instance().UnlockPendant(unlockPendant.id);
            }
            // With all ads shielded, only the free get button is left, and the close button is
            // hidden too.
            if (OnlineParamManager.Instance().isOpenShieldAllAd())
            {
                _fui.m_com.m_btn_medal.visible = false;
                _fui.m_com.m_btn_video.visible = false;
                _fui.m_com.m_btn_get.visible = true;
                _fui.m_com.m_btn_close.visible = false;
            }
        }
        
        // Nothing to show, so the window closes with the extra flag and returns before the text is
        // filled in.
        if (unlockPendant == null)
        {
            FUIPopupManager.Close(this, true);
            return;
        }
        _fui.m_com.m_Text_name.text = unlockPendant.name;
        _fui.m_com.m_icon.icon = UIPackage.GetItemURL("AllGlobal", unlockPendant.icon_skin); 
        SingleMonoBase<TutorialAudioManager>.GetInstance().UnLockPendant();
    }
    
    /// <summary>
    /// Equips and owns the pendant without a video, then pushes the equip change.
    /// </summary>
    private void FreeGet()
    {
        UserDataManager.Instance().SetUsePendant(unlockPendant.id);
        UserDataManager.Instance().OwnedPendant(unlockPendant.id);
        PendantManager.Instance().PushEquip();
        OnClose();
    }
    
    private void VideoTryGun()
    {
        if (unlockPendant == null)
        {
            return;
        }
        UIUtils.Feedback_ButtonPressDown();
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            if (result == 1)
            {
                UserDataManager.Instance().SetUsePendant(unlockPendant.id);
                UserDataManager.Instance().OwnedPendant(unlockPendant.id);
                PendantManager.Instance().PushEquip();
                OnClose();
            }
            else if (result == 2)
            {
                UIUtils.ShowAutoTip("领取需要完整看完哦!");
            }
            else
            {
                UIUtils.ShowAutoTip("播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.unlock_peandant);
    }

    private void OnClose()
    {
        FUIPopupManager.Close(this);
        NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        ZhuJieMian.UI_UnLockPendantUI fui = ZhuJieMian.UI_UnLockPendantUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_UnLockPendantUIVO win = new FUIWindow_UnLockPendantUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (ZhuJieMian.UI_UnLockPendantUI)window;
    }
}

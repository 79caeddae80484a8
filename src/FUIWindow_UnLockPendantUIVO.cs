/*
 * Binds the buttons of a pendant unlock popup and, on each ReStart, decides which buttons show.
 * The choice depends on whether a pendant id was passed, on the medal balance and on the ad-shield
 * switch. If no pendant can be found, the popup closes itself at once; otherwise the free or video
 * path equips the pendant and posts REFRESH_RED_HOT as it closes.
 */
using System.Collections;
using BXGame;
using DG.Tweening;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

/// <summary>
/// 解锁挂件
/// Cosmetic unlock popup. A param carries a pendant id that is owned straight away; without one,
/// the next pendant for the player level is unlocked.
/// </summary>
public class FUIWindow_UnLockPendantUIVO : FUIWindowBase
{
    protected UI_UnLockPendantUI _fui;
    /// <summary>
    /// Set in each ReStart and read by FreeGet and VideoGetPendant; it stays null until ReStart has
    /// run.
    /// </summary>
    private PendantInfoPO unlockPendant;
    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_close.onClick.Add(OnClose);
        // Both the video and medal buttons go through VideoGetPendant, so both play a rewarded
        // video before granting the pendant.
        _fui.m_com.m_btn_video.onClick.Add(VideoGetPendant);
        _fui.m_com.m_btn_medal.onClick.Add(VideoGetPendant);
        _fui.m_com.m_btn_get.onClick.Add(FreeGet);
    }

    public override void ReStart()
    {
        if (param != null)
        {
            // param has to be an ArrayList whose entry 0 is a boxed int pendant id, as the sign-in
            // reward sends it.
            int id = (int) ((ArrayList) param)[0];
            unlockPendant = PropertyManager.GetValue<PendantInfoPO>(id);
            // With an id, the pendant is owned as soon as the popup opens, before any button is
            // pressed, and only the free button shows.
            UserDataManager.Instance().OwnedPendant(id);
            _fui.m_com.m_btn_get.visible = true;
            _fui.m_com.m_btn_video.visible = false;
        }
        else
        {
            _fui.m_com.m_btn_get.visible = false;
            // The medal button shows with at least one medal, the video button with none; they
            // never show together.
            bool haveMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
            _fui.m_com.m_btn_medal.visible = haveMedal;
            _fui.m_com.m_btn_video.visible = !haveMedal;
            unlockPendant = PendantManager.Instance().GetNextUnLock(UserDataManager.User.level);
            if (unlockPendant != null)
            {
                // The next pendant for the player's level is unlocked just by opening the popup,
                // whichever button is pressed later.
                UserDataManager.Instance().UnlockPendant(unlockPendant.id);
            }
            // With all ads shielded, the only way out is the free button, because the close button
            // is hidden as well.
            if (OnlineParamManager.Instance().isOpenShieldAllAd())
            {
                _fui.m_com.m_btn_medal.visible = false;
                _fui.m_com.m_btn_video.visible = false;
                _fui.m_com.m_btn_get.visible = true;
                _fui.m_com.m_btn_close.visible = false;
            }
        }
        
        // When no id was given and the level has no next pendant, the popup closes with true and
        // shows nothing.
        if (unlockPendant == null)
        {
            FUIPopupManager.Close(this, true);
            return;
        }
        _fui.m_com.m_Text_name.text = unlockPendant.name;
        _fui.m_com.m_icon.icon = UIPackage.GetItemURL("AllGlobal", unlockPendant.icon_skin); 
        SingleMonoBase<TutorialAudioManager>.GetInstance().UnLockPendant();
    }
    
    private void Click_UnLock()
    {
        //是否装备
        bool _isEquip = PlayerPrefs.GetInt("Pendant" + PendantUtils.CurPendantInfo().id, 0) == 1 ? true : false;

        if (!WeaponCreat())
        {
            return;
        }

        UIUtils.HideWait(); 
        //解锁之后，挂件状态设为未装备，1表示解锁，装备状态通过PlayerPrefab存储：0未装备，1装备
        PlayerPrefs.SetInt("Pendant" + PendantUtils.CurPendantInfo().id, 0);
        //购买之后穿戴
        PendantUtils.DressOnPass(PendantUtils.CurPendantInfo(), false);
        //玩家信息改变刷新
        PlayerInfoUtils.PlayerInfoRefresh();
        CloseThisView();
    }

    /// <summary>
    /// Makes the model of the pendant to show from its resource; false when there is none.
    /// </summary>
    private bool WeaponCreat()
    {
        PendantInfoPO info = PendantUtils.CurPendantInfo();
        // Both checks are needed: a null info stops the resbId lookup, and a prefab that fails to
        // load also gives false.
        return info != null && SingleBase<ResPrefabManager>.Instance().GetToMemory(info.resbId) != null;
    }

    public override void TouchDisable()
    {
        // Touch input is switched per window type, not per instance.
        TouchManager.Instance.TouchDisable(this.GetType());
    }

    public override void TouchEnable()
    {
        TouchManager.Instance.TouchEnable(this.GetType());
    }

    private void FreeGet()
    {
        // unlockPendant can't be null here, because ReStart closes the popup when it is null.
        UserDataManager.Instance().SetUsePendant(unlockPendant.id);
        UserDataManager.Instance().OwnedPendant(unlockPendant.id);
        PendantManager.Instance().PushEquip();
        OnClose();
    }
    
    private void VideoGetPendant()
    {
        if (unlockPendant == null)
        {
            return;
        }
        UIUtils.Feedback_ButtonPressDown();
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            // 1 grants and closes, 2 means the video wasn't watched to the end, and any other
            // result means it wasn't ready.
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
        // REFRESH_RED_HOT makes the achievement window recompute its red dots.
        NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
    }

    public static FUIWindowBase CreateWindow()
    {
        // Every package whose components the popup uses is loaded before the ZhuJieMian component
        // is created.
        UIPackage.AddPackage("UI/AllGlobal");
        UIPackage.AddPackage("UI/shieldui");
        UIPackage.AddPackage("UI/ChengJiu"); //会导致parent is already has a controller named解决方法，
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
        // The stored component is the ZhuJieMian one, and its m_com child holds every control used
        // above.
        _fui = (ZhuJieMian.UI_UnLockPendantUI)window;
    }
}

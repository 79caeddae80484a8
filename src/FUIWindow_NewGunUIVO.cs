/*
 * Shows a newly available gun's name, description, icon and the player's gold, then offers either
 * putting it on (reward case, owned at once) or getting it through a rewarded video. ReStart reads
 * param each time the popup opens, and the buttons wired in InitOnAwake act on that gunId and
 * _next. The successful paths and Back end in Close, which closes the popup and passes the pending
 * callback an isAuto flag. CreateWindow builds the view and calls SetWindow, which stores the
 * typed _fui the other methods use.
 */
using System;
using System.Collections;
using FairyGUI;
using UnityEngine;
using ZhuJieMian;

/// <summary>
/// New gun popup. param is an ArrayList: [0] the gun id, [1] null when the gun is a reward (it is
/// owned at once and can be put on or kept), or the Action&lt;bool&gt; of the win screen when the unlock
/// bar has filled (the gun is got through a rewarded video, or refused); the action runs on close.
/// </summary>
public class FUIWindow_NewGunUIVO : FUIWindowBase
{
    protected UI_NewGunUI _fui;
    public int gunId;
    private Action<bool> _next;

    public override void InitOnAwake()
    {
        _fui.m_com.m_btn_change.onClick.Add(OnChange);
        _fui.m_com.m_btn_get_vido.onClick.Add(OnVideoGet);
        _fui.m_com.m_btn_get_medal.onClick.Add(OnVideoGet);
        _fui.m_com.m_btn_back.onClick.Add(OnBack);
    }

    public override void ReStart()
    {
        ArrayList list = (ArrayList)param;
        gunId = (int)list[0];
        // A one-element list, or a second item that is not an Action<bool>, leaves _next null and
        // so is handled as a reward.
        _next = list.Count > 1 ? list[1] as Action<bool> : null;
        GunInfoPO info = PropertyManager.GetValue<GunInfoPO>(gunId);
        _fui.m_com.m_name.text = info.name;
        _fui.m_com.m_miaoshu.text = info.des;
        _fui.m_com.m_gun.icon = UIPackage.GetItemURL("枪械库", info.icon_skin);
        _fui.m_com.m_goldbar.m_gold.text = "" + UserDataManager.GetCurrency(CurrencyType.gold);

        bool isReward = _next == null;
        if (isReward)
        {
            UserDataManager.SetOwnedGun(gunId);
        }
        bool haveMedal = UserDataManager.GetCurrency(CurrencyType.medal) > 0;
        _fui.m_com.m_btn_change.visible = isReward;
        // Exactly one of the three buttons shows; with any medal the medal button replaces the
        // video one, though both call OnVideoGet.
        _fui.m_com.m_btn_get_vido.visible = !isReward && !haveMedal;
        _fui.m_com.m_btn_get_medal.visible = !isReward && haveMedal;
        _fui.m_com.t_IN.Play();
        SingleMonoBase<TutorialAudioManager>.GetInstance().UnLockNewGun();
        Statistics.NewGunIn(gunId);
    }

    /// <summary>
    /// Puts the gun on and closes.
    /// </summary>
    private void OnChange()
    {
        UIUtils.Feedback_ButtonPressDown();
        UserDataManager.SetSelectGun(gunId);
        OnlineParamManager.Instance().ChangeNewGun();
        NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", gunId);
        Close(false);
    }

    private void OnVideoGet()
    {
        UIUtils.Feedback_ButtonPressDown();
        Statistics.NewGunClickGet(gunId);
        ADDataManager.ShowRewardVideo((int result, string desc) =>
        {
            if (result == 1)
            {
                Statistics.NewGunClickGetSucceed(gunId);
                UserDataManager.SetOwnedGun(gunId);
                OnlineParamManager.Instance().UnlockNewGun();
                // Once the gun is owned, OnChange puts it on and closes with isAuto false, so the
                // callback gets false.
                OnChange();
            }
            else
            {
                Statistics.NewGunClickGetFail(gunId);
                // Result 2 means the video was cut short; any other non-1 result gets the
                // try-later tip, and the popup stays open.
                UIUtils.ShowAutoTip(result == 2 ? "需要完整看完哦!" : "播放准备中，请稍后再试!");
            }
        }, Statistics.Video_Point_Name.newgun_unlock_gun);
    }

    private void OnBack()
    {
        UIUtils.Feedback_ButtonPressDown();
        Statistics.NewGunClose(gunId);
        // Back passes isAuto true to the callback, unlike OnChange.
        Close(true);
    }

    private void Close(bool isAuto)
    {
        FUIPopupManager.Close(this);
        Action<bool> next = _next;
        // Clearing _next before the call makes the callback run at most once per opening, even if
        // Close is reached again.
        _next = null;
        if (next != null)
        {
            next(isAuto);
        }
    }

    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/ZhuJieMian");
        UI_NewGunUI fui = UI_NewGunUI.CreateInstance();
        GRoot.inst.AddChild(fui);
        FUIWindow_NewGunUIVO win = new FUIWindow_NewGunUIVO();
        win.SetWindow(fui);
        return win;
    }

    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        // The cast requires the window to be a UI_NewGunUI, as CreateWindow supplies.
        _fui = (UI_NewGunUI)window;
    }
}
